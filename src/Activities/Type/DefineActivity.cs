/*
 * Describes the define-type step by inserting the binder's custom type into a single resource
 * format; no other binder value affects the text.
 */
using AutoMate.Core.Plugins;
using AutoMate.Core.Plugins.PropertySerialization;
using AutoMate.Plugins.Advanced.Actions;
using AutoMate.Plugins.Advanced.Binders.Type;
using AutoMate.Resources.Plugins.Advanced;

namespace AutoMate.Plugins.Advanced.Activities.Type
{
	[LegacyActivityAttribute(ActionTag = "AMDEFINETYPE")]
	[ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelTypeDefine", TitleResource = "ActivityTitleTypeDefine", CategoryResource = "CategoryGeneral", KeywordsResource = "KeywordsTypeDefine", HelpId = 1005902)]
	[ActivityAttribute(Id = "define", BelongsTo=typeof(TypeAction), BinderType = typeof(DefineBinder))]
	public class DefineActivity : ActivityInfo
	{
		public override void DescribeStep(DescribeStepArgs args)
		{
			DefineBinder b = args.Binder as DefineBinder;
				// A null CustomType still produces the sentence with an empty placeholder, since
				// AppendFormat writes null arguments as empty text.
				args.Builder.AppendFormat(R.ActivitySDTypeDefine, b.CustomType);
		}
	}
}
