/*
 * Uses reflection over the plug-in assembly to check that what the host lists is complete. It
 * checks the set of action tags and each action's default activity. It checks that every resource
 * key named by action, activity and enum metadata resolves, and that each activity reports at
 * least one error. It also checks that every activity type is listed in some action's
 * ActivityOrder.
 */
using System;
using System.Linq;
using System.Reflection;
using AutoMate.Plugins;
using AutoMate.Plugins.Advanced.Actions;
using AutoMate.Utilities.UI.Attributes;
using AutoMate.Utilities.v11.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AutoMate.Plugins.Advanced.Tests
{
    public class PluginListingTests
    {
        /// <summary>
        /// Every type in the assembly that defines JsonAction; the checks below filter it for
        /// actions, activities and enums.
        /// </summary>
        private static readonly Type[] PluginTypes = typeof(JsonAction).Assembly.GetTypes();

        /// <summary>
        /// Null names are skipped, since metadata may leave a resource out. Every other name must
        /// resolve to a non-empty string, and a failure names the class and the missing key.
        /// </summary>
        private static void AssertFound(Type resourceClass, params string[] names)
        {
            foreach (string name in names.Where(n => n != null))
                Assert.False(string.IsNullOrEmpty(PluginResources.Get(resourceClass, name)), resourceClass.Name + " lacks " + name);
        }

        [Fact]
        public void HostListsEachActionWithItsActivitiesErrorsAndStrings()
        {
            Type[] actionTypes = PluginTypes.Where(t => t.GetCustomAttribute<ActionAttribute>() != null).ToArray();
            // The tags are compared after an ordinal sort, so the assembly must hold exactly these
            // nine actions, no more and no fewer.
            Assert.Equal(new[] { "amautomate", "amdll", "amjson", "amml", "amscript", "amsecurity", "amtask", "amtype", "amwebservice" },
                actionTypes.Select(t => t.GetCustomAttribute<ActionAttribute>().Tag).OrderBy(tag => tag, StringComparer.Ordinal));
            foreach (Type actionType in actionTypes)
            {
                // Each action must be constructible without arguments, and its default activity
                // must be one that it lists.
                ActionInfo action = (ActionInfo)Activator.CreateInstance(actionType);
                Assert.Contains(actionType.GetCustomAttribute<ActionAttribute>().DefaultActivity, action.ActivityOrder);
                ActionMetadataAttribute metadata = actionType.GetCustomAttribute<ActionMetadataAttribute>();
                AssertFound(metadata.ResourceClass, metadata.TitleResource, metadata.DescriptionResource, metadata.KeywordsResource);
                foreach (ExternalActivityReferenceAttribute reference in actionType.GetCustomAttributes<ExternalActivityReferenceAttribute>())
                    AssertFound(reference.ResourceClass, reference.CategoryResource);
                foreach (Type activityType in action.ActivityOrder)
                {
                    ActivityMetadataAttribute activity = activityType.GetCustomAttribute<ActivityMetadataAttribute>();
                    AssertFound(activity.ResourceClass, activity.LabelResource, activity.TitleResource, activity.CategoryResource, activity.KeywordsResource);
                    // Program.Errors gives the errors this activity reports for the action; each
                    // needs a positive numeric code and a message.
                    var errors = Example.Program.Errors(action, (ActivityInfo)Activator.CreateInstance(activityType));
                    Assert.NotEmpty(errors);
                    Assert.All(errors, error => Assert.True(Convert.ToInt32(error.Code) > 0 && !string.IsNullOrEmpty(error.Message)));
                }
            }
            // An activity type that no action lists in its ActivityOrder fails here, even if its
            // own metadata is complete.
            Type[] listed = actionTypes.SelectMany(t => ((ActionInfo)Activator.CreateInstance(t)).ActivityOrder).ToArray();
            Assert.All(PluginTypes.Where(t => typeof(ActivityInfo).IsAssignableFrom(t)), activity => Assert.Contains(activity, listed));
            foreach (FieldInfo member in PluginTypes.Where(t => t.IsEnum).SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static)))
            {
                EnumMarkupAttribute markup = member.GetCustomAttribute<EnumMarkupAttribute>();
                // Enum members without markup, or whose markup has no label resource, are skipped.
                if (markup?.LabelResource != null)
                    AssertFound(markup.ResourceClass, markup.LabelResource);
            }
        }
    }
}
