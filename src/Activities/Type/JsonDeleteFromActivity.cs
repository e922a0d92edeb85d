/*
 * Describes removing items from a JSON array by picking one of four formats from two choices. The
 * first choice is whether JsonPath is empty, and the second is whether deletion is by index or of
 * all items. Each format gets the object plus whichever of index and path it uses.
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
		LabelResource="ActivityLabelJsonDeleteFrom",
		TitleResource="ActivityTitleJsonDeleteFrom",
		CategoryResource="CategoryArrays",
		KeywordsResource="KeywordsJson",
		HelpId=1002898)]
	[ActivityAttribute(Id = "delete_from", BinderType = typeof(JsonDeleteFromBinder))]
	public class JsonDeleteFromActivity : ActivityInfo
	{
		public override void DescribeStep(DescribeStepArgs args)
		{
			if(args.Binder is JsonDeleteFromBinder b)
			{
				if(String.IsNullOrEmpty(b.JsonPath))
				{
					// Any JsonDeleteBy value other than ByIndex takes the delete-all wording.
					if(b.JsonDeleteBy == JsonDeleteBy.ByIndex)
						args.Builder.AppendFormat(R.ActivitySDTypeJsonObjectDeleteIndexFromArrayEmptyPath, b.IndexToDelete, b.JsonPath, b.JsonObject);
					else 
						args.Builder.AppendFormat(R.ActivitySDTypeJsonObjectDeleteAllFromArrayEmptyPath, b.JsonObject);
				} else
				{
					// With a path, the index form receives index, path and object as arguments 0
					// to 2, while the all form receives path and object.
					if(b.JsonDeleteBy == JsonDeleteBy.ByIndex)
						args.Builder.AppendFormat(R.ActivitySDTypeJsonObjectDeleteIndexFromArray, b.IndexToDelete, b.JsonPath, b.JsonObject);
					else 
						args.Builder.AppendFormat(R.ActivitySDTypeJsonObjectDeleteAllFromArray, b.JsonPath, b.JsonObject);
				}
			} else
			{
				throw new ArgumentException(string.Format("Activity binder mismatch ({0})", args.Binder.GetType()));
			}
		}
	}
}
