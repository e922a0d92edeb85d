/*
 * Declares the task action and its five activity types, with StartTaskActivity as the default. It
 * defines three parameter keys of its own. Its exception list draws on AutomateActionErrors codes
 * rather than the AdvancedErrors codes the other actions here use.
 */
using AutoMate.Plugins.Advanced;
using System;
using System.Collections.Generic;
using AutoMate.Plugins.Advanced.Activities.TaskActions;
using AutoMate.Resources.Plugins.Advanced;



namespace AutoMate.Plugins.Advanced.Actions
{
    [ActionAttribute(Tag = "amtask", DefaultActivity=typeof(StartTaskActivity))]

[ActionMetadata(
		ResourceClass = typeof(R),
		TitleResource = "ActionTitleTask",
		DescriptionResource = "ActionDescriptionTask1",
		HelpId = 1005400,
		LicenseId = "05C4799E-54AC-481F-A8BA-ED8668D6E014",
		Category = ActionCategory.ActionTasks,
		KeywordsResource = "KeywordsTask")]
    public class TaskAction : ActionInfo
    {
		/// <summary>
		/// These keys live on the action class itself rather than in Parameters; PPassword has the
		/// same value as Parameters.ParamPassword.
		/// </summary>
		public const string PPassword = "PASSWORD";
		public const string PTaskID = "TASKID";
		public const string PManagedTaskID = "MANAGEDTASKID";

        public override string CryptPassphrase
        {
            get
            {
                return string.Empty;
            }
        }

		/// <summary>
		/// The base list comes first. Then come eighteen AutomateActionErrors entries, each pairing
		/// a code with the R resource of the same name. The generic not-supported and
		/// missing-parameter exceptions close the list.
		/// </summary>
		public override void DeclareExceptions(IList<AutoMateException> exceptions)
		{
			base.DeclareExceptions(exceptions);

			exceptions.Add(new ActivityException(AutomateActionErrors.CallFunctionNotsupported, R.CallFunctionNotsupported));
			exceptions.Add(new ActivityException(AutomateActionErrors.MissingTask, R.MissingTask));
			exceptions.Add(new ActivityException(AutomateActionErrors.NotfindTask, R.NotfindTask));
			exceptions.Add(new ActivityException(AutomateActionErrors.StartTaskNotsupported, R.StartTaskNotsupported));
			exceptions.Add(new ActivityException(AutomateActionErrors.StopTaskNotsupported, R.StopTaskNotsupported));
			exceptions.Add(new ActivityException(AutomateActionErrors.SubtaskFailed, R.SubtaskFailed));
			exceptions.Add(new ActivityException(AutomateActionErrors.ActionEnableDisablenotsupported, R.ActionEnableDisablenotsupported));
			exceptions.Add(new ActivityException(AutomateActionErrors.Automateservicenotrunning, R.Automateservicenotrunning));
			exceptions.Add(new ActivityException(AutomateActionErrors.AutoMateTaskServiceNotrunning, R.AutoMateTaskServiceNotrunning));
			exceptions.Add(new ActivityException(AutomateActionErrors.CannotDeletefile, R.CannotDeletefile));
			exceptions.Add(new ActivityException(AutomateActionErrors.CouldnotEndrunningTask, R.CouldnotEndrunningTask));
			exceptions.Add(new ActivityException(AutomateActionErrors.FileAlreadyExist, R.FileAlreadyExist));
			exceptions.Add(new ActivityException(AutomateActionErrors.ImproperEncryptPassword, R.ImproperEncryptPassword));
			exceptions.Add(new ActivityException(AutomateActionErrors.notfindManagedTask, R.notfindManagedTask));
			exceptions.Add(new ActivityException(AutomateActionErrors.StatusSet, R.StatusSet));
			exceptions.Add(new ActivityException(AutomateActionErrors.StatusTaskCouldnotSet, R.StatusTaskCouldnotSet));
			exceptions.Add(new ActivityException(AutomateActionErrors.TaskProtectedFromModification, R.TaskProtectedFromModification));
			exceptions.Add(new ActivityException(AutomateActionErrors.TriggerTaskNotSupported, R.TriggerTaskNotSupported));

			exceptions.Add(new ActionNotSupportedException());
			exceptions.Add(new MissingRequiredParameterException());
		}

        /// <summary>
        /// A new array is built on every call, so callers can change it freely; StartTaskActivity
        /// comes first, matching the DefaultActivity named in the attribute.
        /// </summary>
        protected override Type[] GetActivityOrder()
        {
            return new Type[]
            {
                typeof(StartTaskActivity),
                typeof(StopTaskActivity),
                typeof(TriggerTaskActivity),
				typeof(EnableDisableTaskActivity),
				typeof(CallFunctionActivity)
            };
        }
    }
}
