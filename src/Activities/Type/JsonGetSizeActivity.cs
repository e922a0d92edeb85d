/*
 * Describes the get-size step for a JSON array by naming the path, the object and the variable
 * that receives the size. Two formats cover whether JsonPath is empty, and a binder of another
 * type raises ArgumentException.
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
		LabelResource="ActivityLabelJsonGetSize",
		TitleResource="ActivityTitleJsonGetSize",
		CategoryResource="CategoryArrays",
		KeywordsResource="KeywordsJson",
		HelpId=1002899)]
	[ActivityAttribute(Id = "get_size", BinderType = typeof(JsonGetSizeBinder))]
	public class JsonGetSizeActivity : ActivityInfo
	{
		public override void DescribeStep(DescribeStepArgs args)
		{
			if(args.Binder is JsonGetSizeBinder b)
			{
				// Both formats receive path, object and result variable as arguments 0 to 2, so
				// the choice affects only the wording.
				if(String.IsNullOrEmpty(b.JsonPath))
					args.Builder.AppendFormat(R.ActivitySDTypeJsonGetSizeEmptyPath, b.JsonPath, b.JsonObject, b.ResultVariable);
					else args.Builder.AppendFormat(R.ActivitySDTypeJsonGetSize, b.JsonPath, b.JsonObject, b.ResultVariable);
			} else
			{
				throw new ArgumentException(string.Format("Activity binder mismatch ({0})", args.Binder.GetType()));
			}
		}
	}
}
