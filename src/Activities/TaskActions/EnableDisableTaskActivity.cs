/*
 * Describes the enable/disable task step, which its metadata limits to the Developer suite.
 * DescribeStep writes an enable or a disable sentence naming the managed task. When a task
 * password is set, it then appends a fixed password clause that takes no argument.
 */
using System.Collections.Generic;
using System.Text;
using AutoMate.Core.Plugins;
using AutoMate.Core.Plugins.PropertySerialization;
using AutoMate.Plugins.Advanced.Actions;
using AutoMate.Plugins.Advanced.Binders.TaskActions;
using AutoMate.Resources.Plugins.Advanced;

namespace AutoMate.Plugins.Advanced.Activities.TaskActions
{
	[LegacyActivityAttribute(ActionTag = "AMENABLETASK")]
	[ActivityMetadata(
		ResourceClass=typeof(R),
		LabelResource="ActivityLabelEnableDisableTask",
		TitleResource="ActivityTitleEnableDisableTask",
		CategoryResource="CategoryTask",
		KeywordsResource="KeywordsEnableDisableTask",
		SupportedSuite=AppSuite.Developer,
		HelpId=1005402)]
	[ActivityAttribute(Id = "enable_disable", BelongsTo=typeof(TaskAction), BinderType = typeof(EnableDisableTaskBinder))]
	public class EnableDisableTaskActivity : ActivityInfo
	{
		public override void DeclareExceptions(IList<AutoMateException> exceptions)
		{
			base.DeclareExceptions(exceptions);
		}
		public override void DescribeStep(DescribeStepArgs args)
		{
			StringBuilder sb = args.Builder;
			EnableDisableTaskBinder binder = (EnableDisableTaskBinder)args.Binder;
			// Enable and Disable are tested separately rather than with else, so an EnableDisable
			// value that is neither adds no task sentence and leaves at most the password clause.
			if (binder.EnableDisable == EnableDisable.Enable)
			{
				sb.Append(string.Format(R.ActivitySDEnableTaskActivity,
					binder.ManagedTask));
			}
			if (binder.EnableDisable == EnableDisable.Disable)
			{
				sb.Append(string.Format(R.ActivitySDDisableTaskActivity, 
					binder.ManagedTask));
			}
			// Only the presence of a password is reported; its value is never placed in the
			// description.
			if (!string.IsNullOrEmpty(binder.TaskPassword))
			{
				sb.AppendFormat(string.Format(R.ActivitySDTriggerTaskActivitypassword));
			}

		}
	}
}
