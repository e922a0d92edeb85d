/*
 * Describes the JSON action through class attributes and ActionInfo overrides. The attributes give
 * its tag, default activity, resource keys and a category for each of its eleven activities. The
 * overrides supply the exception list, the activity order and an upgrade step for taglines saved
 * before version 11.7.0.
 */
using AutoMate.Plugins.Advanced;
using AutoMate.Plugins.Advanced.Activities.Type;
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMate.Resources.Plugins.Advanced;

namespace AutoMate.Plugins.Advanced.Actions
{
    // The ExternalActivityReference attributes below name the same eleven types, in the same
    // order, that GetActivityOrder returns, so an added activity belongs in both lists.
    [ActionAttribute(Tag = "amjson", DefaultActivity=typeof(JsonCreateActivity))]
    [ActionMetadata(
        ResourceClass = typeof(R),
        TitleResource = "ActionTitleJson",
        DescriptionResource = "ActionDescriptionJson",
        HelpId = 1002889,
        LicenseId = "77783D2A-E85F-4917-A67E-C1CF0D5E75B9",
        Category = ActionCategory.Utilities,
        KeywordsResource = "KeywordsJsontype")]
    [ExternalActivityReference(Type = typeof(JsonCreateActivity), CategoryResource = "CategoryGeneral", ResourceClass = typeof(R))]
    [ExternalActivityReference(Type = typeof(JsonSetValuesActivity), CategoryResource = "CategoryGeneral", ResourceClass = typeof(R))]
    [ExternalActivityReference(Type = typeof(JsonGetActivity), CategoryResource = "CategoryGeneral", ResourceClass = typeof(R))]
    [ExternalActivityReference(Type = typeof(JsonAddActivity), CategoryResource = "CategoryGeneral", ResourceClass = typeof(R))]
    [ExternalActivityReference(Type = typeof(JsonDeleteActivity), CategoryResource = "CategoryGeneral", ResourceClass = typeof(R))]
    
    [ExternalActivityReference(Type = typeof(JsonAddToActivity), CategoryResource = "CategoryArrays", ResourceClass = typeof(R))]
    [ExternalActivityReference(Type = typeof(JsonDeleteFromActivity), CategoryResource = "CategoryArrays", ResourceClass = typeof(R))]
    [ExternalActivityReference(Type = typeof(JsonGetSizeActivity), CategoryResource = "CategoryArrays", ResourceClass = typeof(R))]
    
    [ExternalActivityReference(Type = typeof(JsonToTextActivity), CategoryResource = "CategoryConvert", ResourceClass = typeof(R))]
    
    [ExternalActivityReference(Type = typeof(JsonDeserializeActivity), CategoryResource = "CategoryLegacy", ResourceClass = typeof(R))]
    [ExternalActivityReference(Type = typeof(JsonSerializeActivity), CategoryResource = "CategoryLegacy", ResourceClass = typeof(R))]
    public class JsonAction : ActionInfo
    {
        public override string CryptPassphrase
        {
            get
            {
                return string.Empty;
            }
        }
		
		/// <summary>
		/// Base entries come first, then four AdvancedErrors codes each paired with its R message
		/// resource, then the two generic exceptions; the passed-in list is appended to.
		/// </summary>
		public override void DeclareExceptions(IList<AutoMateException> exceptions)
		{
            base.DeclareExceptions(exceptions);

            exceptions.Add(new ActivityException(AdvancedErrors.TypeAlreadyExist, R.ErrorTypeAlreadyExist));
            exceptions.Add(new ActivityException(AdvancedErrors.TypeNotDefine, R.ErrorTypeNotDefine));
            exceptions.Add(new ActivityException(AdvancedErrors.AccessDenied, R.ErrorAccessDenied));
            exceptions.Add(new ActivityException(AdvancedErrors.TypeFailed, R.ErrorTypeFailed));

			exceptions.Add(new ActionNotSupportedException());
			exceptions.Add(new MissingRequiredParameterException());
		}

        protected override Type[] GetActivityOrder()
        {
            return new Type[]
            {
                typeof(JsonCreateActivity),
                typeof(JsonSetValuesActivity),
                typeof(JsonGetActivity),
                typeof(JsonAddActivity),
                typeof(JsonDeleteActivity),

                typeof(JsonAddToActivity),
                typeof(JsonDeleteFromActivity),
                typeof(JsonGetSizeActivity),

                typeof(JsonToTextActivity),

                typeof(JsonDeserializeActivity),
                typeof(JsonSerializeActivity)
            };
        }

        public override string UpgradeAML3(string strTagline, Version incomingVersion)
        {
            // Version treats a missing part as -1, so an incoming 11.7 with no build number still
            // compares below 11.7.0 and gets rewritten.
            if (incomingVersion < new Version(11, 7, 0))
            {
                System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();

                System.Xml.XmlElement node = null;
                try
                {
                    // The wrapper gives the tagline a single root so LoadXml can parse it. If
                    // parsing fails, or the first child is a text node and the cast throws, the
                    // empty catch leaves node null and the tagline passes on unchanged.
                    string xmlString = string.Format("<UpgradeNode>{0}</UpgradeNode>", strTagline);
                    xmldoc.LoadXml(xmlString);

                    node = (System.Xml.XmlElement)xmldoc.SelectSingleNode("//UpgradeNode").FirstChild;
                }
                catch
                {
                }

                if (node != null)
                {
                    // Steps that already carry ACTIVITY or JSONOBJECT are kept as they are; any
                    // other step gains ACTIVITY="json_deserialize".
                    if (!node.HasAttribute("ACTIVITY") && !node.HasAttribute("JSONOBJECT"))
                    {
                        node.Attributes.Append(xmldoc.CreateAttribute("ACTIVITY"));
                        node.SetAttribute("ACTIVITY", "json_deserialize");
                    }

                    // OuterXml covers only that first element, so any sibling nodes after it are
                    // dropped from the upgraded tagline.
                    strTagline = node.OuterXml;
                }
            }
            // The base upgrade runs for every incoming version, after the rewrite above.
            return base.UpgradeAML3(strTagline, incomingVersion);
        }
    }
}
