/*
 * Describes the trigger-task step, naming the managed task and noting when a password is supplied.
 * Its metadata ties the activity to the AMTS suite.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AutoMate.Plugins.AMTS;
using AutoMate.Plugins.Advanced.Actions;
using AutoMate.Plugins.Advanced.Binders.TaskActions;
using AutoMate.Utilities.v11.UI;

namespace AutoMate.Plugins.Advanced.Activities.TaskActions
{
	/// <summary>
	///<infobubble>The .NET Framework class that contains the logic, data, and other information that describes this activity.</infobubble>
	/// </summary>
	[ActivityMetadata(
		ResourceClass = typeof(Resources.Plugins.Advanced.R),
		LabelResource = "ActivityLabelTriggerTask",
		TitleResource = "ActivityTitleTriggerTask",
		CategoryResource = "CategoryTask",
		KeywordsResource = "KeywordsTriggerTask",
		HelpId = 1005403,
		SupportedSuite = AppSuite.AMTS)]
	[LegacyActivity(ActionTag = "AMTRIGGERTASK"), Activity(
		Id = "trigger", BelongsTo = typeof(TaskAction), BinderType = typeof (TriggerTaskBinder)
		)]
	public class TriggerTaskActivity : ActivityInfo
	{

        public override void DeclareExceptions(IList<AutoMateException> exceptions)
        {
            base.DeclareExceptions(exceptions);

            
        }

		public override void DescribeStep(DescribeStepArgs args)
		{
			StringBuilder step = args.Builder;
			TriggerTaskBinder binder = (TriggerTaskBinder)args.Binder;
			// The managed-task sentence is always appended first, even when ManagedTask is null,
			// which String.Format renders as empty text.
			step.Append(String.Format(Resources.Plugins.Advanced.R.ActivitySDTriggerTaskActivity, binder.ManagedTask));

			// Only the presence of a password is described. The password value is never passed to
			// the format, and this fragment takes no arguments.
			if (!String.IsNullOrEmpty(binder.TaskPassword))
			{
				step.Append(String.Format(Resources.Plugins.Advanced.R.ActivitySDTriggerTaskActivitypassword));
			}
		}
		/// <summary>
		/// Default constructor - required for all activities.
		/// <seealso cref="ActivityInfo"/>
		/// </summary>
		public TriggerTaskActivity()
			: base()
		{
		}
	}
}
