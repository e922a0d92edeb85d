/*
 * Declares the type action: three type activities plus the two legacy JSON activities that the
 * JSON action also lists. It adds type and file error codes and returns a fixed literal
 * passphrase. It also upgrades AMDEFINETYPE taglines that carry a WSDLURL into derived-type steps.
 */
using AutoMate.Plugins.Advanced;
using AutoMate.Plugins.Advanced.Activities.Type;
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMate.Resources.Plugins.Advanced;


namespace AutoMate.Plugins.Advanced.Actions
{
    [ActionAttribute(Tag = "amtype", DefaultActivity=typeof(DefineActivity))]
    [ActionMetadata(
		ResourceClass = typeof(R),
		TitleResource = "ActionTitleType",
		DescriptionResource = "ActionDescriptionType1",
		HelpId = 1005900,
		LicenseId = "7492DCE4-BBD5-4D94-98D9-CE0BEDA454DD",
		Category = ActionCategory.ActionTasks,
		KeywordsResource = "KeywordsType")]
    public class TypeAction : ActionInfo
    {
		/// <summary>
		/// The other actions here return string.Empty; this one returns the same fixed non-empty
		/// literal for every instance.
		/// </summary>
		public override string CryptPassphrase
		{
			get
			{
                return "WebServicePlugin";
			}
		}
		
		public override void DeclareExceptions(IList<AutoMateException> exceptions)
		{
            base.DeclareExceptions(exceptions);

            // Base entries first, then six AdvancedErrors codes with their R messages, then the
            // two generic exceptions.
            exceptions.Add(new ActivityException(AdvancedErrors.TypeAlreadyExist, R.ErrorTypeAlreadyExist));
            exceptions.Add(new ActivityException(AdvancedErrors.TypeNotDefine, R.ErrorTypeNotDefine));
            exceptions.Add(new ActivityException(AdvancedErrors.URLorWSDLNotExist, R.ErrorURLorWSDLNotExist));
            exceptions.Add(new ActivityException(AdvancedErrors.FileNotExist, R.ErrorFileNotExist));
            exceptions.Add(new ActivityException(AdvancedErrors.AccessDenied, R.ErrorAccessDenied));
            exceptions.Add(new ActivityException(AdvancedErrors.TypeFailed, R.ErrorTypeFailed));

            exceptions.Add(new ActionNotSupportedException());
			exceptions.Add(new MissingRequiredParameterException());
		}

        protected override Type[] GetActivityOrder()
        {
            return new Type[]
            {
                typeof(DefineActivity),
                typeof(DerivedActivity),
                typeof(CreateObjectActivity),
                typeof(JsonDeserializeActivity),
                typeof(JsonSerializeActivity)
            };
        }

        public override string UpgradeAML(string strTagline, int MajorVersion, int MinorVersion, int ReleaseVersion)
        {
            string strResult = string.Empty;
            // Both substrings are matched case-sensitively anywhere in the text. Every
            // AMDEFINETYPE occurrence is replaced, so <AMDEFINETYPE WSDLURL="x"/> becomes <AMTYPE
            // ACTIVITY="derived" WSDLURL="x"/>. Any other tagline yields string.Empty, and the
            // base upgrade is not called.
            if (strTagline.Contains("AMDEFINETYPE") && strTagline.Contains("WSDLURL"))
            {
                strResult = strTagline.Replace("AMDEFINETYPE", "AMTYPE ACTIVITY=\"derived\"");
            }

            return strResult;
        }
    }
}
