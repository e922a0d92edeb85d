/*
 * Describes converting JSON to text and storing it in the binder's result variable. When JsonPath
 * is set, the description names that path as the part converted; otherwise it names the whole
 * object.
 */
using System;
using AutoMate.Core.Plugins;
using AutoMate.Core.Plugins.PropertySerialization;
using AutoMate.Plugins.Advanced.Actions;
using AutoMate.Plugins.Advanced.Binders.Type;
using AutoMate.Resources.Plugins.Advanced;

namespace AutoMate.Plugins.Advanced.Activities.Type
{
	[ActivityMetadata(
		ResourceClass=typeof(R),
		LabelResource="ActivityLabelJsonToText",
		TitleResource="ActivityTitleJsonToText",
		CategoryResource="CategoryConvert",
		KeywordsResource="KeywordsJsonToText",
		HelpId=1010002)]
	[ActivityAttribute(Id = "json_to_text", BinderType = typeof(JsonToTextBinder))]
	public class JsonToTextActivity : ActivityInfo
	{
		public override void DescribeStep(DescribeStepArgs args)
		{
			var b = args.Binder as JsonToTextBinder;
            // The two formats take arguments in different orders: object then variable, or path,
            // then object, then variable.
            if (String.IsNullOrEmpty(b.JsonPath))
            {
                args.Builder.AppendFormat(R.ActivitySDJsonToText, b.JsonObject, b.ResultVariable);
            } else
            {
                args.Builder.AppendFormat(R.ActivitySDJsonPathToText, b.JsonPath, b.JsonObject, b.ResultVariable);
            }
		}
	}
}
