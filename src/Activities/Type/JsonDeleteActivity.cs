/*
 * Describes deleting a field from a JSON object, giving the field path and the object in one
 * resource format.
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
		LabelResource="ActivityLabelJsonDelete",
		TitleResource="ActivityTitleJsonDelete",
		CategoryResource="CategoryGeneral",
		KeywordsResource="KeywordsJson",
		HelpId=1002896)]
	[ActivityAttribute(Id = "delete_field", BinderType = typeof(JsonDeleteBinder))]
	public class JsonDeleteActivity : ActivityInfo
	{
		public override void DescribeStep(DescribeStepArgs args)
		{
			// Path is argument 0 and JsonObject is argument 1; unlike the array activities, no
			// separate wording is chosen for an empty path.
			if(args.Binder is JsonDeleteBinder b)
				args.Builder.AppendFormat(R.ActivitySDJsonDeleteField, b.Path, b.JsonObject);
			else
			{
				throw new ArgumentException(string.Format(R.ErrorActivityBinderMismatch, args.Binder.GetType()));
			}
		}
	}
}
