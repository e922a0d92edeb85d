/*
 * Supplies the step description for the DLL function-call activity, which is registered under a
 * legacy action tag and the execute_function id and is bound to ExecuteFunctionBinder.
 * DescribeStep writes the method name and DLL path first. It then appends a result-variable clause
 * and a result-structure clause, each only when that name holds non-whitespace text.
 */
using AutoMate.Core.Plugins;
using AutoMate.Core.Plugins.PropertySerialization;
using AutoMate.Plugins.Advanced.Actions;
using AutoMate.Plugins.Advanced.Binders.DLL;
using AutoMate.Resources.Plugins.Advanced;

namespace AutoMate.Plugins.Advanced.Activities.DLL
{
	[LegacyActivityAttribute(ActionTag = "AMEXECUTEDLLFUNCTION")]
	[ActivityMetadata(
		ResourceClass=typeof(R),
		LabelResource="ActivityLabelDLLExecuteFunction",
		TitleResource="ActivityTitleDLLExecuteFunction",
		CategoryResource="CategoryDLL",
		KeywordsResource="KeywordsDLLExecuteFunction",
		HelpId=1002001)]
	[ActivityAttribute(Id = "execute_function", BelongsTo=typeof(DLLAction), BinderType = typeof(ExecuteFunctionBinder))]
	public class ExecuteFunctionActivity : ActivityInfo
	{
		public override void DescribeStep(DescribeStepArgs args)
		{
			ExecuteFunctionBinder b = args.Binder as ExecuteFunctionBinder;
			args.Builder.AppendFormat(R.ActivitySDExecuteDllFunctionExecute, b.MethodName, b.DllPath);
			// Either clause, both, or neither may follow the main sentence, and a name made only
			// of whitespace counts as unset.
			if(!string.IsNullOrWhiteSpace(b.ResultVariable))
				args.Builder.AppendFormat(R.ExecuteVariable, b.ResultVariable);
			if(!string.IsNullOrWhiteSpace(b.ResultStructure))
				args.Builder.AppendFormat(R.ExecuteObject, b.ResultStructure);
		}
	}
}
