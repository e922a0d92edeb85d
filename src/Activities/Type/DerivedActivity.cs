/*
 * Describes the derived-type step, which carries no legacy action tag, by naming the source the
 * type is drawn from.
 */
using AutoMate.Core.Plugins;
using AutoMate.Core.Plugins.PropertySerialization;
using AutoMate.Plugins.Advanced.Actions;
using AutoMate.Plugins.Advanced.Binders.Type;
using AutoMate.Resources.Plugins.Advanced;

namespace AutoMate.Plugins.Advanced.Activities.Type
{
	[ActivityMetadata(
		ResourceClass=typeof(R),
		LabelResource="ActivityLabelTypeDerived",
		TitleResource="ActivityTitleTypeDerived",
		CategoryResource="CategoryGeneral",
		KeywordsResource="KeywordsTypeDerived",
		HelpId=1005903)]
	[ActivityAttribute(Id = "derived", BelongsTo=typeof(TypeAction), BinderType = typeof(DerivedBinder))]
	public class DerivedActivity : ActivityInfo
	{
		public override void DescribeStep(DescribeStepArgs args)
		{
			DerivedBinder b = args.Binder as DerivedBinder;
			// A WSDL address takes precedence: the DLL path is shown only when Wsdl is null, empty
			// or whitespace, so a binder with both set names just the WSDL.
			args.Builder.AppendFormat(R.ActivitySDTypeDerived, (string.IsNullOrWhiteSpace(b.Wsdl) ? b.DllPath : b.Wsdl));
		}
	}
}
