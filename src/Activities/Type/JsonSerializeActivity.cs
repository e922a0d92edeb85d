/*
 * Describes the legacy JSON serialize step by naming the binder's result structure in one resource
 * format.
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
		LabelResource="ActivityLabelJsonserialize",
		TitleResource="ActivityTitleJsonserialize",
		CategoryResource="CategoryLegacy",
		KeywordsResource="KeywordsJson",
		HelpId=1002891)]
	[ActivityAttribute(Id = "json_serialize", BinderType = typeof(JsonSerializeBinder))]
	public class JsonSerializeActivity : ActivityInfo
	{
		public override void DescribeStep(DescribeStepArgs args)
		{
			// The binder is read through an as-cast with no type test before ResultStructure is
			// used.
			JsonSerializeBinder b = args.Binder as JsonSerializeBinder;
			args.Builder.AppendFormat(R.ActivitySDJsonserialize, b.ResultStructure);
		}
	}
}
