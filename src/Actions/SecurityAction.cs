/*
 * Declares the security action, with GeneratePasswordActivity as its default and
 * AuthenticateActivity as its second activity. Its overrides add six security error codes to the
 * exception list and fix the order of the two activities.
 */
using AutoMate.Plugins.Advanced;
using AutoMate.Plugins.Advanced.Activities.Security;
using System;
using System.Collections.Generic;
using AutoMate.Resources.Plugins.Advanced;

namespace AutoMate.Plugins.Advanced.Actions
{
    /// <summary>
    /// No ExternalActivityReference attributes are applied here; the two activity types appear only
    /// in DefaultActivity and GetActivityOrder.
    /// </summary>
    [ActionAttribute(Tag = "amsecurity", DefaultActivity=typeof(GeneratePasswordActivity))]
    [ActionMetadata(
		ResourceClass = typeof(R),
        TitleResource = "ActionTitleSecurity",
        DescriptionResource = "ActionDescriptionSecurity1",
        HelpId = 1004800,
        LicenseId = "B7B6CC64-45A3-490A-8AEE-E18B080A0A8C",
        Category = ActionCategory.Security,
        KeywordsResource = "KeywordsSecurity")]
    public class SecurityAction : ActionInfo
    {
        public override string CryptPassphrase
        {
            get
            {
                return string.Empty;
            }
        }
		
		/// <summary>
		/// Base entries come first, then the six AdvancedErrors codes each paired with the R
		/// resource holding its message, then the two generic exceptions.
		/// </summary>
		public override void DeclareExceptions(IList<AutoMateException> exceptions)
		{
            base.DeclareExceptions(exceptions);
			
            exceptions.Add(new ActivityException(AdvancedErrors.IncorrectPassword, R.ErrorIncorrectPassword));
            exceptions.Add(new ActivityException(AdvancedErrors.UserNotLoggedOn, R.ErrorUserNotLoggedOn));
            exceptions.Add(new ActivityException(AdvancedErrors.PasswordNotEntered, R.ErrorPasswordNotEntered));
            exceptions.Add(new ActivityException(AdvancedErrors.UsernamePasswordNotEntered, R.ErrorUsernamePasswordNotEntered));
            exceptions.Add(new ActivityException(AdvancedErrors.InvalidUsernameOrPwd, R.ErrorInvalidUsernameOrPwd));
            exceptions.Add(new ActivityException(AdvancedErrors.SecurityFailed, R.ErrorSecurityFailed));

			exceptions.Add(new ActionNotSupportedException());
			exceptions.Add(new MissingRequiredParameterException());
		}

        protected override Type[] GetActivityOrder()
        {
            return new Type[]
            {
                typeof(GeneratePasswordActivity),
				typeof(AuthenticateActivity)
            };
        }
    }
}
