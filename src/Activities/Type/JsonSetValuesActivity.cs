/*
 * Describes setting values in a JSON object; only the target object appears in the text, whatever
 * else the binder holds.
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
		LabelResource="ActivityLabelJsonSetValues",
		TitleResource="ActivityTitleJsonSetValues",
		CategoryResource="CategoryArrays",
		KeywordsResource="KeywordsJson",
		HelpId=1010001)]
	[ActivityAttribute(Id = "set_values", BinderType = typeof(JsonSetValuesBinder))]
	public class JsonSetValuesActivity : ActivityInfo
	{
		public override void DescribeStep(DescribeStepArgs args)
		{
			// A mismatched binder raises ArgumentException with a fixed English message rather
			// than the resource string some other activities use.
			if(args.Binder is JsonSetValuesBinder b)
				args.Builder.AppendFormat(R.ActivitySDTypeJsonSetValues, b.JsonObject);
			else
			{
				throw new ArgumentException(string.Format("Activity binder mismatch ({0})", args.Binder.GetType()));
			}
		}
	}
}
