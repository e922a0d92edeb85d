/*
 * Describes running a model in an existing session, naming the session and result structure and,
 * when set, the variable that receives the output as JSON.
 */
using AutoMate.Plugins.Advanced.Binders.MachineLearning;
using AutoMate.Plugins.Advanced.Actions;

namespace AutoMate.Plugins.Advanced.Activities.MachineLearning
{
	[ActivityMetadata(
		ResourceClass = typeof(Resources.Plugins.Advanced.R),
		LabelResource = "ActivityLabelMLRunModel",
		TitleResource = "ActivityTitleMLRunModel",
		CategoryResource = "CategoryGeneral",
		KeywordsResource = "KeywordsMLRunModel",
		HelpId = 1007003)]
	[Activity(Id = "run_model", BelongsTo = typeof(MachineLearningAction), BinderType = typeof(RunModelBinder))]
	public class RunModelActivity : ActivityInfo
	{
		public override void DescribeStep(DescribeStepArgs args)
		{
			var binder = (RunModelBinder)args.Binder;

			args.Builder.AppendFormat(Resources.Plugins.Advanced.R.ActivitySDRunModelActivity, binder.SessionName, binder.ResultStructure);
			// The second fragment is skipped for both null and empty ResultVariable, so a step
			// without a result variable shows only the first sentence.
			if (!string.IsNullOrEmpty(binder.ResultVariable)) args.Builder.AppendFormat(Resources.Plugins.Advanced.R.ActivitySDRunModelOutputAsJson, binder.ResultVariable);
		}
	}
}
