/*
 * Describes the backup step of the AutoMate action in the step list by reading its
 * BackupAutoMateBinder and appending localized text fragments. It declares no errors beyond the
 * base list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AutoMate.Plugins.Advanced.Actions;
using AutoMate.Plugins.Advanced.Binders.AutoMateActions;
using AutoMate.Utilities.v11.UI;

namespace AutoMate.Plugins.Advanced.Activities.AutoMateActions
{
	/// <summary>
	///<infobubble>The .NET Framework class that contains the logic, data, and other information that describes this activity.</infobubble>
	/// </summary>
	[ActivityMetadata(
		ResourceClass = typeof(Resources.Plugins.Advanced.R),
		LabelResource = "ActivityLabelBackupAutoMate",
		TitleResource = "ActivityTitleBackupAutoMate",
		CategoryResource = "CategoryGeneral",
		KeywordsResource = "KeywordsBackupAutoMate",
		SupportedSuite = AppSuite.ASClassic,
		HelpId = 1001101)]
	[LegacyActivity(ActionTag = "AMBACKUPAUTOMATE"), Activity(
		Id = "backup_automate", BelongsTo = typeof(AutoMateAction), BinderType = typeof(BackupAutoMateBinder)
		)]
	public class BackupAutoMateActivity : ActivityInfo
	{

		public override void DeclareExceptions(IList<AutoMateException> exceptions)
		{
			base.DeclareExceptions(exceptions);
		}

		public override void DescribeStep(DescribeStepArgs args)
		{

			StringBuilder step = args.Builder;
			// A direct cast, so any binder other than BackupAutoMateBinder throws
			// InvalidCastException before anything is appended.
			BackupAutoMateBinder binder = (BackupAutoMateBinder)args.Binder;
			// Fragments are appended in a fixed order: tasks, constants, archive file, then the
			// no-overwrite note. With both flags off and Ovewrite on, only the archive file text
			// appears.
			if (binder.BackupTasks)
			{
				// String.Format is called with no arguments here, so the resource must contain no
				// placeholders or it throws FormatException.
				step.Append(String.Format(Resources.Plugins.Advanced.R.ActivitySDBackupAutomateTasksActivity));
			}

			if (binder.IncludeConstant)
			{
				step.Append(String.Format(Resources.Plugins.Advanced.R.SDIncludeConstant));
			}

			step.Append(String.Format(Resources.Plugins.Advanced.R.ActivitySDArchiveFile, binder.ArchiveFile));

			// The note is added only when Ovewrite is false, so a step that overwrites adds
			// nothing here.
			if (!binder.Ovewrite)
			{
				step.Append(String.Format(Resources.Plugins.Advanced.R.DoNotOverwirte));
			}
		}
		/// <summary>
		/// Default constructor - required for all activities.
		/// <seealso cref="ActivityInfo"/>
		/// </summary>
		public BackupAutoMateActivity()
			: base()
		{
		}
	}
}
