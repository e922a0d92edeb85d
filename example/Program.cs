// The host's part, in short: reads saved steps, one step's markup per line, from the file named
// by the argument (standard input when none), and for each step prints the action's and the
// activity's titles, the step's description, the errors it can report and the step as its binder
// saves it again.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AutoMate.Plugins;
using AutoMate.Plugins.Advanced.Actions;
using AutoMate.Utilities.v11.UI;

namespace Example
{
    public static class Program
    {
        private static readonly Type[] PluginTypes = typeof(JsonAction).Assembly.GetTypes();

        public static int Main(string[] args)
        {
            using (TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In)
                return Run(input, Console.Out);
        }

        public static int Run(TextReader input, TextWriter output)
        {
            int failed = 0;
            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (line.Trim().Length == 0)
                    continue;
                try
                {
                    AmlParam step = AmlParam.Parse(line);
                    ActivityInfo activity = FindActivity(step, out ActionInfo action);
                    output.WriteLine("Action: " + Title(action.GetType().GetCustomAttribute<ActionMetadataAttribute>()));
                    ActivityMetadataAttribute metadata = activity.GetType().GetCustomAttribute<ActivityMetadataAttribute>();
                    output.WriteLine("Activity: " + PluginResources.Get(metadata.ResourceClass, metadata.TitleResource));
                    output.WriteLine("Description: " + activity.GetStepDescription(step));
                    foreach (AutoMateException error in Errors(action, activity))
                        output.WriteLine("  Error {0}: {1}", Convert.ToInt32(error.Code), error.Message);
                    output.WriteLine("Saved: " + SaveAgain(step, action, activity));
                }
                catch (Exception exception)
                {
                    failed++;
                    output.WriteLine("Error: " + exception.Message);
                }
                output.WriteLine();
            }
            return failed == 0 ? 0 : 1;
        }

        private static string Title(ActionMetadataAttribute metadata) => PluginResources.Get(metadata.ResourceClass, metadata.TitleResource);

        /// <summary>
        /// The action whose tag is the element's name, and its activity named by ACTIVITY (its
        /// default activity when there is none); or the activity whose legacy tag is the name.
        /// </summary>
        public static ActivityInfo FindActivity(AmlParam step, out ActionInfo action)
        {
            Type actionType = PluginTypes.FirstOrDefault(t => string.Equals(t.GetCustomAttribute<ActionAttribute>()?.Tag, step.Name, StringComparison.OrdinalIgnoreCase));
            Type activityType;
            if (actionType != null)
            {
                action = (ActionInfo)Activator.CreateInstance(actionType);
                string id = step.GetString("ACTIVITY");
                activityType = id.Length == 0
                    ? actionType.GetCustomAttribute<ActionAttribute>().DefaultActivity
                    : action.ActivityOrder.FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>().Id == id)
                        ?? throw new ArgumentException("Unknown ACTIVITY \"" + id + "\" for " + step.Name + ".");
            }
            else
            {
                activityType = PluginTypes.FirstOrDefault(t => string.Equals(t.GetCustomAttribute<LegacyActivityAttribute>()?.ActionTag, step.Name, StringComparison.OrdinalIgnoreCase))
                    ?? throw new ArgumentException("Unknown step tag \"" + step.Name + "\".");
                action = (ActionInfo)Activator.CreateInstance(activityType.GetCustomAttribute<ActivityAttribute>().BelongsTo);
            }
            return (ActivityInfo)Activator.CreateInstance(activityType);
        }

        public static List<AutoMateException> Errors(ActionInfo action, ActivityInfo activity)
        {
            List<AutoMateException> errors = new List<AutoMateException>();
            action.DeclareExceptions(errors);
            activity.DeclareExceptions(errors);
            return errors;
        }

        /// <summary>Loads the step into the activity's binder and saves it into a fresh step of the action.</summary>
        public static AmlParam SaveAgain(AmlParam step, ActionInfo action, ActivityInfo activity)
        {
            ActivityAttribute registration = activity.GetType().GetCustomAttribute<ActivityAttribute>();
            GenericBinder binder = (GenericBinder)Activator.CreateInstance(registration.BinderType);
            StepContext context = new StepContext(action);
            binder.Load(step, context);
            AmlParam saved = new AmlParam(action.GetType().GetCustomAttribute<ActionAttribute>().Tag.ToUpperInvariant());
            saved.Set("ACTIVITY", registration.Id);
            binder.Save(saved, context);
            return saved;
        }
    }
}
