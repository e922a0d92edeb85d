/*
 * Composes the description of adding a field to a JSON object from the binder's type, field name,
 * value, optional path and target object. The value clause and the type word are built first. They
 * are then placed together into one five-argument format, and a binder of the wrong type raises
 * ArgumentException.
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
		LabelResource="ActivityLabelJsonAdd",
		TitleResource="ActivityTitleJsonAdd",
		CategoryResource="CategoryGeneral",
		KeywordsResource="KeywordsJson",
		HelpId=1002893)]
	[ActivityAttribute(Id = "add_field", BinderType = typeof(JsonAddBinder))]
	public class JsonAddActivity : ActivityInfo
	{
		public override void DescribeStep(DescribeStepArgs args)
		{
			if(args.Binder is JsonAddBinder b)
			{
				var jsonType = string.Empty;
				var whichValue = string.Empty;
				string adding = string.Empty;
				// For a null field the type word stays empty, so the sentence mentions no type and
				// uses only the null wording for the value.
				if (b.IsNull)
					whichValue = R.ActivitySDJsonAddFieldWithNull;
				else
				{
                    if (String.IsNullOrEmpty(b.NewValue))
                        whichValue = R.ActivitySDJsonAddFieldWithEmptyValue;
                    else 
					    whichValue = string.Format(R.ActivitySDJsonAddFieldNotNull, b.NewValue);
					// Number and the two object kinds map to resource words. Any other JsonTypes
					// member falls back to its lower-cased enum name, so Boolean becomes "boolean
					// ". A trailing space is added here only to the object-string word and to the
					// fallback.
					if (b.Type == JsonTypes.Number) jsonType = R.ActivitySDJsonAddFieldNumeric;
					else if (b.Type == JsonTypes.Object_name) jsonType = R.ActivitySDJsonAddFieldObjectName;
					else if (b.Type == JsonTypes.Object_string) jsonType = R.ActivitySDJsonAddFieldObjectString + " ";
					else jsonType = b.Type.ToString().ToLower() + " ";
				}
				// The path clause is added only when Path has text; otherwise its placeholder in
				// the final format stays empty.
				if(!String.IsNullOrEmpty(b.Path))
					adding = string.Format(R.ActivitySDJsonAddFieldWithJsonPath, b.Path);
				args.Builder.AppendFormat(R.ActivitySDJsonAddField, jsonType, b.NewField, whichValue, adding, b.JsonObject);
			} else
			{
				throw new ArgumentException(string.Format(R.ErrorActivityBinderMismatch, args.Binder.GetType()));
			}
		}
	}
}
