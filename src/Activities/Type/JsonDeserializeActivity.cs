/*
 * Describes the legacy JSON deserialize step, filed under the legacy category, by naming the
 * binder's result structure.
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
		LabelResource="ActivityLabelJsonDeserialize",
		TitleResource="ActivityTitleJsonDeserialize",
		CategoryResource="CategoryLegacy",
		KeywordsResource="KeywordsJson",
		HelpId=1002890)]
	[ActivityAttribute(Id = "json_deserialize", BinderType = typeof(JsonDeserializeBinder))]
	public class JsonDeserializeActivity : ActivityInfo
	{
		public override void DescribeStep(DescribeStepArgs args)
		{
			JsonDeserializeBinder b = args.Binder as JsonDeserializeBinder;
			// Only ResultStructure from the JsonDeserializeBinder appears in the text.
			args.Builder.AppendFormat(R.ActivitySDJsonDeserialize, b.ResultStructure);
		}
	}
}
