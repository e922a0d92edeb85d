/*
 * Describes inserting a value into a JSON array by building three clauses: what is added, where it
 * goes, and under which path. These are passed, together with the target object, to one format.
 * The where clause depends on JsonWhereToAdd, and the value clause depends on IsNull, on whether
 * ValueToAdd is empty, and on JsonTypes. A binder of another type raises ArgumentException with a
 * fixed message instead of a resource string.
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
		LabelResource="ActivityLabelJsonAddTo",
		TitleResource="ActivityTitleJsonAddTo",
		CategoryResource="CategoryArrays",
		KeywordsResource="KeywordsJson",
		HelpId=1002897)]
	[ActivityAttribute(Id = "add_to", BinderType = typeof(JsonAddToBinder))]
	public class JsonAddToActivity : ActivityInfo
	{
		public override void DescribeStep(DescribeStepArgs args)
		{
			if(args.Binder is JsonAddToBinder b)
			{
				string wherePath = String.Empty;
				string adding = String.Empty;
				// Both branches below replace this starting value; it only gives whereToAdd a
				// value before the test.
				string whereToAdd = b.JsonWhereToAdd.ToString().ToLower();
				// Index adds the quoted position, so IndexToAdd 3 gives: index "3". Other
				// positions get a resource word before the lower-cased enum name.
				if(b.JsonWhereToAdd == JsonWhereToAdd.Index)
					whereToAdd = b.JsonWhereToAdd.ToString().ToLower() + " \"" + b.IndexToAdd + "\"";
				else 
					whereToAdd = R.ActivitySDTypeJsonAddToArrayThe + " " + b.JsonWhereToAdd.ToString().ToLower();
				// Only a non-empty JsonPath yields the inside-array segment; otherwise argument 2
				// of the final format is empty.
				if(!String.IsNullOrEmpty(b.JsonPath))
					wherePath = string.Format(R.ActivitySDTypeJsonAddToArraySegmentArrayInside, b.JsonPath);
				if (b.IsNull) 
					adding = R.ActivitySDTypeJsonAddToArrayNull;
				else 
				{
				    // With no value text, the clause describes an empty item of the selected type,
				    // using the object-string resource word in place of that enum name.
				    if(String.IsNullOrEmpty(b.ValueToAdd))
                    {
                        string value = b.JsonTypes.ToString().ToLower();
                        if(b.JsonTypes == JsonTypes.Object_string)
                            value = R.ActivitySDJsonAddFieldObjectString;
						adding = string.Format(R.ActivitySDTypeJsonAddToArrayAnEmptyField, value);
                    }
                    else 
                    {
					    // Each JsonTypes member tested here has its own format; a member not
					    // listed leaves adding empty, so the sentence has no value clause.
					    if (b.JsonTypes == JsonTypes.Array) 
						    adding = string.Format(R.ActivitySDTypeJsonAddToArrayValueArray, b.ValueToAdd);
					    else if (b.JsonTypes == JsonTypes.Boolean) 
						    adding = string.Format(R.ActivitySDTypeJsonAddToArrayBooleanValue, b.ValueToAdd);
					    else if (b.JsonTypes == JsonTypes.Number) 
						    adding = string.Format(R.ActivitySDTypeJsonAddToArrayNumericValue, b.ValueToAdd);
					    else if (b.JsonTypes == JsonTypes.Object_name) 
						    adding = string.Format(R.ActivitySDTypeJsonAddToArrayObjectNameValue, b.ValueToAdd);
					    else if (b.JsonTypes == JsonTypes.Object_string) 
						    adding = string.Format(R.ActivitySDTypeJsonAddToArrayObjectStringValue, b.ValueToAdd);
					    else if (b.JsonTypes == JsonTypes.Text) 
						    adding = string.Format(R.ActivitySDTypeJsonAddToArrayTextValue, b.ValueToAdd);
                    }
				}
				args.Builder.AppendFormat(R.ActivitySDTypeJsonAddToArray, adding, whereToAdd, wherePath, b.JsonObject);
			} else
			{
				throw new ArgumentException(string.Format("Activity binder mismatch ({0})", args.Binder.GetType()));
			}
		}
	}
}
