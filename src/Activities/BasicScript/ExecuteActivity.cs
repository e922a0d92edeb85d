/*
 * Describes the basic script step, naming the script file when the script is external and using a
 * generic sentence otherwise. The Activity attribute keeps the script under SCRIPT in CDATA and
 * does not expand runtime attributes.
 */
using AutoMate.Plugins.Advanced.Actions;
using AutoMate.Plugins.Advanced.Binders.BasicScript;

namespace AutoMate.Plugins.Advanced.Activities.BasicScript
{
	[ActivityMetadata(
		ResourceClass = typeof(Resources.Plugins.Advanced.R),
		LabelResource = "ActivityLabelBasicScriptExecute",
		TitleResource = "ActivityTitleBasicScriptExecute",
		CategoryResource = "CategoryGeneral",
		KeywordsResource = "KeywordsBasicScriptExecute",
		HelpId = 1001301)]
 	[Activity(Id = "execute", BelongsTo = typeof(BasicScriptAction), DefaultAttribute = "SCRIPT", BinderType = typeof(ExecuteBinder), UseCDATA = true, ExpandRuntimeAttributes = false)]
	public class ExecuteActivity : ActivityInfo
	{
		public override void DescribeStep(DescribeStepArgs args)
		{
			// The as cast yields null for any other binder type, so the ScriptType read below
			// would then throw NullReferenceException.
			var binder = args.Binder as ExecuteBinder;
			if (binder.ScriptType == ScriptType.External)
			{
				args.Builder.AppendFormat(Resources.Plugins.Advanced.R.ActivitySDBasicScript_File, binder.Filename);
			}
			else
			{
                // Any ScriptType other than External lands here, and no file name is shown.
                args.Builder.AppendFormat(Resources.Plugins.Advanced.R.ActivitySDBasicScript);
			}
		}
	}
}
