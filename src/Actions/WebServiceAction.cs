using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using AutoMate.Plugins;
using AutoMate.Plugins.Advanced.Activities.WebService;
using AutoMate.Resources.Plugins.Advanced;
using AutoMate.Utilities;
using AutoMate.Utilities.UI.Attributes;
using R = AutoMate.Resources.Plugins.Advanced.R;

namespace AutoMate.Plugins.Advanced.Actions
{
    /// <summary>
    /// Enumerates the index of each option to perform by the option dropdown on the web service.
    /// </summary>
    public enum SoapVersion
    {
        /// <summary>
        /// The values are dropdown indexes stored with the step, so Soap must stay 0 and Soap12
        /// must stay 1.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "Soap")]
        Soap = 0,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "Soap12")]
        Soap12 = 1
    }

    /// <summary>
    /// Enumerates the index of each option to perform by the option dropdown on the AuthMode.
    /// </summary>
    public enum AuthMode
    {
        /// <summary>
        /// None is 0, so an unset value means no authentication; the other values are stored
        /// indexes and must not be reordered.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "none")]
        None = 0,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "default")]
        Default = 1,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "basic")]
        Basic = 2,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "digest")]
        Digest = 3,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "windows")]
        Windows = 4
    }

    /// <summary>
    /// Defines the WebService Action.
    /// </summary>
    [Action(Tag = "amwebservice", DefaultActivity = typeof(ExecuteActivity))]
    [ActionMetadata(ResourceClass = typeof(R),
        HelpId = 1006500,
        TitleResource = "ActionTitleWebService",
        DescriptionResource = "ActionDescriptionWebService1",
        LicenseId = "1904095B-8D29-409F-9998-E3AEA62A0E02",
        Category = ActionCategory.Networking, KeywordsResource = "KeywordsWebService")]
    public class WebServiceAction : ActionInfo
    {
        /// <summary>
        /// This fixed passphrase is used for the action's encrypted settings; changing it would
        /// leave values saved under the old text unreadable.
        /// </summary>
        public override string CryptPassphrase
        {
            get { return "WebServicePlugin"; }
        }

        /// <summary>
        /// Called to declare a list of possible exceptions the action can report.
        /// </summary>
        /// <param name="exceptions">A list of possible exceptions the action can report.</param>
        public override void DeclareExceptions(IList<AutoMateException> exceptions)
        {
            // The base exceptions come first, then this action's codes, then the generic framework
            // exceptions.
            base.DeclareExceptions(exceptions);

            // The codes are shared through the AdvancedErrors enum with the DLL action, so they
            // must keep the same meaning in both actions.
            exceptions.Add(new ActivityException(AdvancedErrors.TypeNotDefine,
                R.ErrorTypeNotDefine));
            exceptions.Add(new ActivityException(AdvancedErrors.ParameterMisMatch,
                R.ErrorParameterMisMatch));
            exceptions.Add(new ActivityException(AdvancedErrors.MethodNotFound,
                R.ErrorMethodNotFound));
            exceptions.Add(new ActivityException(AdvancedErrors.URLorWSDLNotExist,
                R.ErrorURLorWSDLNotExist));
            exceptions.Add(new ActivityException(AdvancedErrors.AccessDenied,
                R.ErrorAccessDenied));
            exceptions.Add(new ActivityException(AdvancedErrors.WebServiceFailed,
                R.ErrorWebServiceFailed));

            exceptions.Add(new ActionNotSupportedException());
            exceptions.Add(new MissingRequiredParameterException());
            exceptions.Add(new VariableNotFoundException());
            exceptions.Add(new VariableUpdateException());
        }

        /// <summary>
        /// Gets the activity order.
        /// </summary>
        /// <returns>An array of activity types.</returns>
        protected override Type[] GetActivityOrder()
        {
            return new Type[]
            {
                typeof (ExecuteActivity)
            };
        }
    }
}
