/*
 * Describes creating a JSON object by naming the binder's target object in one resource format.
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
		LabelResource="ActivityLabelJsonCreate",
		TitleResource="ActivityTitleJsonCreate",
		CategoryResource="CategoryGeneral",
		KeywordsResource="KeywordsJson",
		HelpId=1002892)]
	[ActivityAttribute(Id = "json_create", BinderType = typeof(JsonCreateBinder))]
	public class JsonCreateActivity : ActivityInfo
	{
		public override void DescribeStep(DescribeStepArgs args)
		{
			// The pattern match both checks the binder type and binds it; on a mismatch an
			// ArgumentException names the actual binder type.
			if(args.Binder is JsonCreateBinder b)
				args.Builder.AppendFormat(R.ActivitySDTypeCreateJsonObject, b.JsonObject);
			else
			{
				throw new ArgumentException(string.Format(R.ErrorActivityBinderMismatch, args.Binder.GetType()));
			}
		}
	}
}
