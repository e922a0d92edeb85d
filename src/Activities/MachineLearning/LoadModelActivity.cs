/*
 * Describes the step that loads a model into a new session. CreatesSession marks it as the
 * activity that opens the session the run and close steps later name.
 */
using AutoMate.Plugins.Advanced.Actions;
using AutoMate.Plugins.Advanced.Binders.MachineLearning;

namespace AutoMate.Plugins.Advanced.Activities.MachineLearning
{
	[ActivityMetadata(
		ResourceClass = typeof(Resources.Plugins.Advanced.R),
		LabelResource = "ActivityLabelMLLoadModel",
		TitleResource = "ActivityTitleMLLoadModel",
		CategoryResource = "CategoryGeneral",
		KeywordsResource = "KeywordsMLLoadModel",
		CreatesSession = true,
		HelpId = 1007002)]
 	[Activity(Id = "create_session", BelongsTo = typeof(MachineLearningAction), BinderType = typeof(LoadModelBinder))]
	public class LoadModelActivity : ActivityInfo
	{
		public override void DescribeStep(DescribeStepArgs args)
		{
			var binder = (LoadModelBinder)args.Binder;

			// The format receives three arguments in order: the model type's label, the model
			// location and the session name.
			args.Builder.AppendFormat(Resources.Plugins.Advanced.R.ADLoadModel, binder.ModelType.GetLabel(), binder.ModelLocation, binder.SessionName);
		}
	}
}
