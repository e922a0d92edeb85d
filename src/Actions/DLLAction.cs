/*
 * Defines the DLL action together with the numeric error codes and dropdown choices it uses. The
 * Action attribute registers DLLAction under the tag amdll with ExecuteFunctionActivity as its
 * default activity, and GetActivityOrder lists that same activity as its only entry.
 * DeclareExceptions adds the base class's exceptions first, then three coded activity errors, then
 * four general exceptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using AutoMate.Plugins;
using AutoMate.Plugins.Advanced.Activities.DLL;
using AutoMate.Resources.Plugins.Advanced;
using AutoMate.Utilities;
using AutoMate.Utilities.UI.Attributes;
using R = AutoMate.Resources.Plugins.Advanced.R;

namespace AutoMate.Plugins.Advanced.Actions
{
    /// <summary>
    ///     Enumerates the possible error codes for the DLL actions.
    /// </summary>
    public enum AdvancedErrors
    {
        /// <summary>
        /// Every member has an explicit value, so reordering or adding members leaves each existing
        /// code unchanged; the codes are not contiguous, e.g. 7004 here against 28000 to 28038 for
        /// most others.
        /// </summary>
        FileNotExist = 7004, /*!< File Not Exits. */
        
        /// <summary>
        /// ExecuteDLLFailed, FileNotExist and TypeNotDefine are the codes
        /// DLLAction.DeclareExceptions declares below; MethodNotFound is declared by
        /// WebServiceAction instead.
        /// </summary>
        ExecuteDLLFailed = 28019,
        MethodNotFound = 28020,
        TypeNotFound = 28021,

        WrongParameters = 28001,
        /// <summary>
        /// URLorWSDLNotExist, WebServiceFailed and ParameterMisMatch are among the codes
        /// WebServiceAction declares.
        /// </summary>
        URLorWSDLNotExist = 28000,
        WebServiceFailed = 28002,
        ParameterMisMatch = 28005,

        TypeAlreadyExist = 28008,
        TypeNotDefine = 28009,
        AccessDenied = 28010,
        TypeFailed = 28033,

        /// <summary>
        /// The credential codes mix ranges (18018 to 18024, 15243, and 28034 to 28035), so a range
        /// check alone cannot tell that a code belongs to this group.
        /// </summary>
        IncorrectPassword = 18018,
        UserNotLoggedOn = 18022,
        PasswordNotEntered = 15243,
        InvalidUsernameOrPwd = 18024,
        SecurityFailed = 28034,
        UsernamePasswordNotEntered = 28035,

        UnableToLoadModel = 28036,
        CompilationError = 28037,
        JsonSerializationError = 28038
    }

    /// <summary>
    ///     Enumerates the index of each option to perform by the option dropdown on the DLL file.
    /// </summary>
    public enum DerivedMode
    {
        /// <summary>
        /// The Parameter text ties each member to the R resource class; the numeric value is the
        /// dropdown index, so WebService is the first option.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "webservice")]
        WebService = 0,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "assembly")]
        Assembly = 1
    }

    /// <summary>
    ///     Enumerates the index of each option to perform by the option dropdown on the type defined.
    /// </summary>
    public enum BuildInTypes
    {
        /// <summary>
        /// Member names follow the .NET type names with the dot replaced by an underscore, e.g.
        /// System_Int32 for System.Int32, and values run without gaps from 0 to 15.
        /// </summary>
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "string")]
        System_String = 0,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "boolean")]
        System_Boolean = 1,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "byte")]
        System_Byte = 2,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "sbyte")]
        System_SByte = 3,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "char")]
        System_Char = 4,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "decimal")]
        System_Decimal = 5,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "double")]
        System_Double = 6,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "single")]
        System_Single = 7,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "int16")]
        System_Int16 = 8,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "int32")]
        System_Int32 = 9,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "int64")]
        System_Int64 = 10,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "uint16")]
        System_UInt16 = 11,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "uint32")]
        System_UInt32 = 12,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "uint64")]
        System_UInt64 = 13,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "void")]
        System_Void = 14,

        [EnumMarkup(ResourceClass = typeof(R), Parameter = "datetime")]
        System_DateTime = 15
    }

    /// <summary>
    ///     Defines the DLL Action.
    /// </summary>
    [Action(Tag = "amdll", DefaultActivity = typeof(ExecuteFunctionActivity))]
    [ActionMetadata(ResourceClass = typeof(R),
        HelpId = 1002000,
        TitleResource = "ActionTitleDLL",
        DescriptionResource = "ActionDescriptionDLL1",
        LicenseId = "CB9B3FA1-177E-4DFC-BF45-1F54C4F94D0B",
        Category = ActionCategory.ApplicationIntegration,
        KeywordsResource = "KeywordsDLL")]
    public class DLLAction : ActionInfo
    {
        /// <summary>
        ///     Called to declare a list of possible exceptions the action can report.
        /// </summary>
        /// <param name="exceptions">A list of possible exceptions the action can report.</param>
        public override void DeclareExceptions(IList<AutoMateException> exceptions)
        {
            // The base declarations go in first, so the list holds them ahead of the DLL-specific
            // codes.
            base.DeclareExceptions(exceptions);

            // Each ActivityException pairs an AdvancedErrors code with its localized message from
            // R.
            exceptions.Add(new ActivityException(AdvancedErrors.TypeNotDefine,
                R.ErrorTypeNotDefine));
            exceptions.Add(new ActivityException(AdvancedErrors.FileNotExist,
                R.ErrorFileNotExist));
            exceptions.Add(new ActivityException(AdvancedErrors.ExecuteDLLFailed,
                R.ErrorExecuteDLLFailed));

            // These general exceptions take no code or message here.
            exceptions.Add(new ActionNotSupportedException());
            exceptions.Add(new MissingRequiredParameterException());
            exceptions.Add(new VariableNotFoundException());
            exceptions.Add(new VariableUpdateException());
        }

        /// <summary>
        ///     Gets the activity order.
        /// </summary>
        /// <returns>An array of activity types.</returns>
        protected override Type[] GetActivityOrder()
        {
            // The array holds one entry, the same activity the Action attribute names as default.
            return new Type[]
            {
                typeof (ExecuteFunctionActivity)
            };
        }
    }
}
