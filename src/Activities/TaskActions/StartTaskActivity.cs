/*
 * Describes the start-task step, naming either a task file or a managed task from the
 * StartTaskBinder. When InfoManager.IsBPA is true, the task-file sentence is always used.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AutoMate.Plugins.Advanced.Actions;
using AutoMate.Plugins.Advanced.Binders.TaskActions;
using AutoMate.Utilities.v11;

namespace AutoMate.Plugins.Advanced.Activities.TaskActions
{
	/// <summary>
	///<infobubble>The .NET Framework class that contains the logic, data, and other information that describes this activity.</infobubble>
	/// </summary>
	[ActivityMetadata(
		ResourceClass = typeof(Resources.Plugins.Advanced.R),
		LabelResource = "ActivityLabelStartTask",
		TitleResource = "ActivityTitleStartTask",
		CategoryResource = "CategoryTask",
		KeywordsResource = "KeywordsStartTask",
		HelpId = 1005404)]
	[LegacyActivity(ActionTag="AMSTARTTASK"), Activity(
		Id = "start", BelongsTo = typeof(TaskAction), BinderType = typeof(StartTaskBinder)
		)]
	public class StartTaskActivity : ActivityInfo
	{

        public override void DeclareExceptions(IList<AutoMateException> exceptions)
        {
            base.DeclareExceptions(exceptions);

            
        }

		public override void DescribeStep(DescribeStepArgs args)
		{
			StringBuilder step = args.Builder;
			StartTaskBinder binder = (StartTaskBinder)args.Binder;
			// The early return means ManagedTask is never shown in that mode, even when TaskFile
			// is empty, in which case the sentence carries empty text.
			if (InfoManager.IsBPA)
			{
				step.Append(String.Format(Resources.Plugins.Advanced.R.ActivitySDStartTaskActivity, binder.TaskFile));
				return;
			}
            // Outside that mode, a null or empty TaskFile selects the managed-task sentence. For
            // example, TaskFile empty with ManagedTask set describes the managed task, while any
            // non-empty TaskFile wins over ManagedTask.
            if (!String.IsNullOrEmpty(binder.TaskFile))
			{
				step.Append(String.Format(Resources.Plugins.Advanced.R.ActivitySDStartTaskActivity, binder.TaskFile));
			}
			else
			{
                step.Append(String.Format(Resources.Plugins.Advanced.R.ActivitySDStartManagedTaskActivity, binder.ManagedTask));
			}
		}
		/// <summary>
		/// Default constructor - required for all activities.
		/// <seealso cref="ActivityInfo"/>
		/// </summary>
		public StartTaskActivity()
			: base()
		{
		}
	}
}
