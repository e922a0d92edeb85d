/*
 * Builds the one-sentence description of the create-object step from the binder's result structure
 * name and type name.
 */
using AutoMate.Core.Plugins;
using AutoMate.Core.Plugins.PropertySerialization;
using AutoMate.Plugins.Advanced.Actions;
using AutoMate.Plugins.Advanced.Binders.Type;
using AutoMate.Resources.Plugins.Advanced;

namespace AutoMate.Plugins.Advanced.Activities.Type
{
	[LegacyActivityAttribute(ActionTag = "AMCREATEOBJECT")]
	[ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelTypeCreateObject", TitleResource = "ActivityTitleTypeCreateObject", CategoryResource = "CategoryGeneral", KeywordsResource = "KeywordsTypeCreateObject", HelpId = 1005901)]
	[ActivityAttribute(Id = "create_object", BelongsTo=typeof(TypeAction), BinderType = typeof(CreateObjectBinder))]
	public class CreateObjectActivity : ActivityInfo
	{
		public override void DescribeStep(DescribeStepArgs args)
		{
			CreateObjectBinder b = args.Binder as CreateObjectBinder;
				// Result structure is format argument 0 and type name is argument 1, so the
				// resource text decides which one appears first.
				args.Builder.AppendFormat(R.ActivitySDTypeCreateObject, b.ResultStructure, b.TypeName);
		}
	}
}
