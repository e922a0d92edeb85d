/*
 * Describes reading values from a JSON object and adds clauses for where the values are stored.
 * The opening sentence depends on whether a JsonPath is given. It is followed, in order, by a
 * result-variable clause (or a plain ". " when none is set) and then an optional dataset clause.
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
		LabelResource="ActivityLabelJsonGet",
		TitleResource="ActivityTitleJsonGet",
		CategoryResource="CategoryGeneral",
		KeywordsResource="KeywordsJson",
		HelpId=1010000)]
	[ActivityAttribute(Id = "get_values", BinderType = typeof(JsonGetBinder))]
	public class JsonGetActivity : ActivityInfo
	{
		public override void DescribeStep(DescribeStepArgs args)
		{
			if(args.Binder is JsonGetBinder b)
			{
				if(String.IsNullOrEmpty(b.JsonPath))
				{
					args.Builder.AppendFormat(R.ActivitySDTypeJsonObjectGetValuesEmptyPath,
					b.JsonObject);
				} else
				{
					args.Builder.AppendFormat(R.ActivitySDTypeJsonObjectGetValues, 
					b.JsonPath, b.JsonObject);
				}
				// With no result variable, a bare period and space still end the opening sentence
				// before any dataset clause.
				if(!String.IsNullOrEmpty(b.ResultVariable))
					args.Builder.AppendFormat(R.ActivitySDTypeJsonObjectStoreVariable, b.ResultVariable);
					else args.Builder.Append(". ");
				// Dataset is checked independently of ResultVariable, so both, either or neither
				// clause may appear.
				if(!String.IsNullOrEmpty(b.Dataset)) 
					args.Builder.AppendFormat(R.ActivitySDTypeJsonObjectCreateDataset, b.Dataset);
			} else
			{
				throw new ArgumentException(string.Format(R.ErrorActivityBinderMismatch, args.Binder.GetType()));
			}
		}
	}
}
