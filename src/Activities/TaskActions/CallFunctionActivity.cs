/*
 * Describes the call-function task step in the designer, choosing between two resource formats
 * depending on whether the call stores its result. The activity is registered with
 * ExpandRuntimeAttributes turned off, and its exception list adds nothing to what the base class
 * declares.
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
	[LegacyActivityAttribute(ActionTag = "AMCALLFUNCTION")]
	[ActivityMetadata(
		ResourceClass=typeof(R),
		LabelResource="ActivityLabelCallFunction",
		TitleResource="ActivityTitleCallFunction",
		CategoryResource="CategoryFunction",
		KeywordsResource="KeywordsCallFunction",
		HelpId=1005401)]
	[ActivityAttribute(Id = "call_function", BelongsTo=typeof(TaskAction), BinderType = typeof(CallFunctionBinder), ExpandRuntimeAttributes=false)]
	public class CallFunctionActivity : ActivityInfo
	{
		public override void DeclareExceptions(IList<AutoMateException> exceptions)
		{
			base.DeclareExceptions(exceptions);
		}
		public override void DescribeStep(DescribeStepArgs args)
		{
			StringBuilder sb = args.Builder;
			// The direct cast throws InvalidCastException if the framework passes a binder of
			// another type.
			CallFunctionBinder binder = (CallFunctionBinder)args.Binder;
			// IsNullOrEmpty is used here rather than the whitespace check used elsewhere, so a
			// result variable made only of spaces still picks the form that names the variable.
			if (!string.IsNullOrEmpty(binder.ResultVariable))
			{
				sb.Append(string.Format(R.ActivitySDCallFunctionActivity, binder.FunctionName, binder.ResultVariable));

			}
			else
			{
				sb.Append(string.Format(R.ActivitySDCallFunctionOnlyActivity, binder.FunctionName));

			}
		}
	}
}
