/*
 * Declares the action that groups the backup, shutdown and write-to-log activities, using metadata
 * attributes and two overrides. The attributes give the resource class for its title, description
 * and keywords, along with its help id, category and tag, and they make the backup activity the
 * default. DeclareExceptions builds the list of errors the action may raise. GetActivityOrder
 * fixes the sequence in which its three activities are listed.
 */
using System;
using System.Collections.Generic;
using AutoMate.Plugins;
using AutoMate.Plugins.Advanced.Actions;

namespace AutoMate.Plugins.Advanced.Actions
{
	[ActionMetadata(
		ResourceClass = typeof(Resources.Plugins.Advanced.R),
		HelpId = 1001100,
		 TitleResource = "ActionTitleAutoMate",
		 DescriptionResource = "ActionDescriptionAutoMate1",
		 LicenseId = "1B1259FB-04F2-4B6A-8AB6-FAF1E751096A",
		 Category = ActionCategory.General,
		 KeywordsResource = "KeywordsAutoMate")]
	[Action(Tag = "amautomate", DefaultActivity = typeof(AutoMate.Plugins.Advanced.Activities.AutoMateActions.BackupAutoMateActivity))]

	public class AutoMateAction : ActionInfo
	{
        public const string PPassword = "PASSWORD";
		/// <summary>
		/// Appends to the caller's list after the base entries, so the base declarations come
		/// first. Each ActivityException pairs an error code from AutomateActionErrors with the
		/// resource message of the same name.
		/// </summary>
		public override void DeclareExceptions(IList<AutoMateException> exceptions)
		{
			base.DeclareExceptions(exceptions);

            exceptions.Add(new ActivityException(AutomateActionErrors.ActionBackupnotsupported, Resources.Plugins.Advanced.R.ActionBackupnotsupported));
            exceptions.Add(new ActivityException(AutomateActionErrors.Actionshutdownnotsupported, Resources.Plugins.Advanced.R.Actionshutdownnotsupported));
            exceptions.Add(new ActivityException(AutomateActionErrors.ActionWriteLogNotsupported, Resources.Plugins.Advanced.R.ActionWriteLogNotsupported));
            exceptions.Add(new ActivityException(AutomateActionErrors.BackupTaskList, Resources.Plugins.Advanced.R.BackupTaskList));
            exceptions.Add(new ActivityException(AutomateActionErrors.CannotDeletefile, Resources.Plugins.Advanced.R.CannotDeletefile));
            exceptions.Add(new ActivityException(AutomateActionErrors.CouldnotEndrunningTask, Resources.Plugins.Advanced.R.CouldnotEndrunningTask));
            exceptions.Add(new ActivityException(AutomateActionErrors.FileAlreadyExist, Resources.Plugins.Advanced.R.FileAlreadyExist));
            exceptions.Add(new ActivityException(AutomateActionErrors.ImproperEncryptPassword, Resources.Plugins.Advanced.R.ImproperEncryptPassword));
            exceptions.Add(new ActivityException(AutomateActionErrors.NoBackupLocalregistry, Resources.Plugins.Advanced.R.NoBackupLocalregistry));
            exceptions.Add(new ActivityException(AutomateActionErrors.NobackupTask, Resources.Plugins.Advanced.R.NobackupTask));
            exceptions.Add(new ActivityException(AutomateActionErrors.NotopenbackupFile, Resources.Plugins.Advanced.R.NotopenbackupFile));
            exceptions.Add(new ActivityException(AutomateActionErrors.StatusSet, Resources.Plugins.Advanced.R.StatusSet));
            exceptions.Add(new ActivityException(AutomateActionErrors.StatusTaskCouldnotSet, Resources.Plugins.Advanced.R.StatusTaskCouldnotSet));
            exceptions.Add(new ActivityException(AutomateActionErrors.TaskProtectedFromModification, Resources.Plugins.Advanced.R.TaskProtectedFromModification));
            // These two generic exceptions are added without a code or message, after the fourteen
            // action-specific errors above.
            exceptions.Add(new ActionNotSupportedException());
            exceptions.Add(new MissingRequiredParameterException());
            
		}

		/// <summary>
		/// Returns a new array on each call, in the order backup, shutdown, write to log. The first
		/// entry is the same type named as DefaultActivity in the Action attribute.
		/// </summary>
		protected override Type[] GetActivityOrder()
		{
			return new Type[] { typeof(AutoMate.Plugins.Advanced.Activities.AutoMateActions.BackupAutoMateActivity), typeof(AutoMate.Plugins.Advanced.Activities.AutoMateActions.ShutdownAutoMateActivity), typeof(AutoMate.Plugins.Advanced.Activities.AutoMateActions.WriteToLogActivity) };
		}
	}
}
