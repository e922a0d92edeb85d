/*
 * Describes the web service execution step by naming the method and its WSDL, followed by optional
 * clauses for the result variable and the result structure. It shares the ExecuteVariable and
 * ExecuteObject resources with the DLL function activity, so both read alike after the first
 * sentence.
 */
using System;
using AutoMate.Core.Plugins;
using AutoMate.Core.Plugins.PropertySerialization;
using AutoMate.Plugins.Advanced.Actions;
using AutoMate.Plugins.Advanced.Binders.WebService;
using AutoMate.Resources.Plugins.Advanced;

namespace AutoMate.Plugins.Advanced.Activities.WebService
{
	[LegacyActivityAttribute(ActionTag = "AMEXECUTEWEBSERVICE")]
	[ActivityMetadata(
		ResourceClass=typeof(R),
		LabelResource="ActivityLabelWebServiceExecute",
		TitleResource="ActivityTitleWebServiceExecute",
		CategoryResource="CategoryGeneral",
		KeywordsResource="KeywordsWebServiceExecute",
		HelpId=1006501)]
	[ActivityAttribute(Id = "execute", BelongsTo=typeof(WebServiceAction), BinderType = typeof(ExecuteBinder))]
	public class ExecuteActivity : ActivityInfo
	{
		public override void DescribeStep(DescribeStepArgs args)
		{
			ExecuteBinder b = args.Binder as ExecuteBinder;
			args.Builder.AppendFormat(R.ActivitySDWebServiceExecute, b.MethodName, b.Wsdl);
			// Each clause is added only when its name has non-whitespace text, so both, either or
			// neither may follow.
			if(!String.IsNullOrWhiteSpace(b.ResultVariable))
				args.Builder.AppendFormat(R.ExecuteVariable, b.ResultVariable);
			if(!String.IsNullOrWhiteSpace(b.ResultStructure))
				args.Builder.AppendFormat(R.ExecuteObject, b.ResultStructure);
		}
	}
}
