/*
 * Describes the stop-task step according to how the task is to end: aborted, success or error. The
 * error case may carry a custom error value and text from the binder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AutoMate.Plugins.Advanced.Actions;
using AutoMate.Plugins.Advanced.Binders.TaskActions;

namespace AutoMate.Plugins.Advanced.Activities.TaskActions
{
	/// <summary>
	///<infobubble>The .NET Framework class that contains the logic, data, and other information that describes this activity.</infobubble>
	/// </summary>
	[ActivityMetadata(
		ResourceClass = typeof(Resources.Plugins.Advanced.R),
		LabelResource = "ActivityLabelStopTask",
		TitleResource = "ActivityTitleStopTask",
		CategoryResource = "CategoryTask",
		KeywordsResource = "KeywordsStopTask",
		HelpId = 1005405)]
	[LegacyActivity(ActionTag = "AMSTOPTASK"), Activity(
		Id = "stop", BelongsTo = typeof(TaskAction), BinderType = typeof (StopTaskBinder)
		)]
	public class StopTaskActivity : ActivityInfo
	{

        public override void DeclareExceptions(IList<AutoMateException> exceptions)
        {
            base.DeclareExceptions(exceptions);

            
        }

		public override void DescribeStep(DescribeStepArgs args)
		{
			StringBuilder step = args.Builder;
			StopTaskBinder binder = (StopTaskBinder)args.Binder;
			// Each outcome is tested separately against the same value, so at most one branch
			// appends. Any other StopTaskColumns value leaves the description empty.
			if (binder.StopTaskColumns == StopTaskColumns.Aborted)
			{
				step.Append(String.Format(Resources.Plugins.Advanced.R.ActivitySDStopTaskActivityAborted));
			}
			if (binder.StopTaskColumns == StopTaskColumns.Success)
			{
				step.Append(String.Format(Resources.Plugins.Advanced.R.ActivitySDStopTaskActivitySuccess));
			}

			if (binder.StopTaskColumns == StopTaskColumns.Error)
			{
				// With both error values set, one combined sentence takes CustomeErrorText as
				// argument 0 and CustomeError as argument 1.
				if ((!String.IsNullOrEmpty(binder.CustomeErrorText)) && (!String.IsNullOrEmpty(binder.CustomeError)))
				{
					step.Append(String.Format(Resources.Plugins.Advanced.R.ActivitySDStopTaskActivityError, binder.CustomeErrorText, binder.CustomeError));
				}
				else
				{
					// Here at most one of the two values is set, so at most one of these fragments
					// is added. With neither set, the error outcome appends nothing.
					if (!String.IsNullOrEmpty(binder.CustomeError))
					{
						step.Append(String.Format(Resources.Plugins.Advanced.R.ActivitySDStopTaskActivityErrorNo, binder.CustomeError));
					}
					if (!String.IsNullOrEmpty(binder.CustomeErrorText))
					{
						step.Append(String.Format(Resources.Plugins.Advanced.R.ActivitySDStopTaskActivityErrorText, binder.CustomeErrorText));
					}
				}
			}
		}
		/// <summary>
		/// Default constructor - required for all activities.
		/// <seealso cref="ActivityInfo"/>
		/// </summary>
		public StopTaskActivity()
			: base()
		{
		}
	}
}
