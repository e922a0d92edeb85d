using AutoMate.Plugins.Advanced.Binders.MachineLearning;
using AutoMate.Plugins.Advanced.Actions;

namespace AutoMate.Plugins.Advanced.Activities.MachineLearning
{
	/// <summary>
	///<infobubble>The .NET Framework class that contains the logic, data, and other information that describes this activity.</infobubble>
	/// </summary>
	[ActivityMetadata(
		ResourceClass = typeof(Resources.Plugins.Advanced.R),
		LabelResource = "ActivityLabelMLCloseModel",
		TitleResource = "ActivityTitleMLCloseModel",
		CategoryResource = "CategoryGeneral",
		KeywordsResource = "KeywordsMLCloseModel",
		HelpId = 1007001)]
	[Activity(Id = "close_model", BelongsTo = typeof(MachineLearningAction), BinderType = typeof(CloseModelBinder))]
	public class CloseModelActivity : ActivityInfo
	{
		/// <summary>
		/// Describes the step by the session name only; a null or empty name is formatted as an
		/// empty string.
		/// </summary>
		public override void DescribeStep(DescribeStepArgs args)
		{
			var binder = (CloseModelBinder)args.Binder;

			args.Builder.AppendFormat(Resources.Plugins.Advanced.R.ActivityMLCloseModel, binder.SessionName );
		}
	}
}
