/*
 * Round-trips saved steps of each action through the example host's edit path, checking the
 * description, the saved markup and how secrets are stored. Steps.Edit finds the activity, builds
 * a StepContext for the action, replaces any "@secret" placeholder with the encrypted secret,
 * saves the step through Program.SaveAgain and loads the result into a fresh binder. AssertEdited
 * and AssertSecret compare these three results with expectations. The remaining tests cover old
 * tags and versions that get upgraded, and the console output of Program.Run.
 */
using System;
using System.Reflection;
using AutoMate.Plugins.Advanced.Actions;
using Example;
using Xunit;

namespace AutoMate.Plugins.Advanced.Tests
{
    /// <summary>Edits saved steps as the example host does: describe, load into the binder, save again.</summary>
    internal static class Steps
    {
        public const string Secret = "s3cret";

        /// <summary>"@secret" in the markup stands for Secret encrypted as the action encrypts it.</summary>
        public static (string Description, AmlParam Saved, GenericBinder Reloaded) Edit(string markup)
        {
            // This first parse, with the placeholder still in place, only finds the action and
            // activity, because encrypting needs the context built from the action.
            ActivityInfo activity = Program.FindActivity(AmlParam.Parse(markup), out ActionInfo action);
            StepContext context = new StepContext(action);
            AmlParam step = AmlParam.Parse(markup.Replace("@secret", context.Encrypt(Secret)));
            AmlParam saved = Program.SaveAgain(step, action, activity);
            GenericBinder reloaded = (GenericBinder)Activator.CreateInstance(activity.GetType().GetCustomAttribute<ActivityAttribute>().BinderType);
            reloaded.Load(saved, context);
            // The description comes from the step as given, while the reload uses the saved step,
            // so a test sees both the input and what survives saving.
            return (activity.GetStepDescription(step), saved, reloaded);
        }

        /// <summary>The step is described as given and saved again as expected (as it came when expected is null).</summary>
        public static (AmlParam Saved, GenericBinder Reloaded) AssertEdited(string markup, string description, string saved = null)
        {
            var edited = Edit(markup);
            Assert.Equal(description, edited.Description);
            // Markup with a placeholder is not compared as text, since the saved step holds the
            // encrypted value in its place; AssertSecret covers those steps. When saved is null,
            // the expected text is the input reparsed, so the step must save unchanged apart from
            // AmlParam's own formatting.
            if (!markup.Contains("@secret"))
                Assert.Equal(saved ?? AmlParam.Parse(markup).ToString(), edited.Saved.ToString());
            return (edited.Saved, edited.Reloaded);
        }

        /// <summary>The secret is saved encrypted under the parameter and loads back as plain text.</summary>
        public static void AssertSecret((AmlParam Saved, GenericBinder Reloaded) edited, string parameter, string property)
        {
            // The parameter must be present and the plain secret must not appear anywhere in the
            // saved text. The property, read by reflection from the reloaded binder, must give the
            // plain secret back.
            Assert.True(edited.Saved.Has(parameter), parameter);
            Assert.DoesNotContain(Secret, edited.Saved.ToString());
            Assert.Equal(Secret, edited.Reloaded.GetType().GetProperty(property).GetValue(edited.Reloaded));
        }
    }

    public class StepTests
    {
        /// <summary>
        /// The old AMSHUTDOWNAM tag is saved as AMAUTOMATE with ACTIVITY shutdown_automate; the
        /// other two steps save unchanged.
        /// </summary>
        [Theory]
        [InlineData("<AMAUTOMATE ACTIVITY=\"backup_automate\" BACKUPARCHIVENAME=\"C:\\backup\\tasks.bak\" BACKUPHKLM=\"YES\" OVERWRITE=\"NO\" />",
            "Back up the tasks and triggers with the local settings to the archive \"C:\\backup\\tasks.bak\", without overwriting an existing file", null)]
        [InlineData("<AMSHUTDOWNAM ENDTASKS=\"YES\" />", "Shut down the task service and end all running tasks",
            "<AMAUTOMATE ACTIVITY=\"shutdown_automate\" ENDTASKS=\"YES\" />")]
        [InlineData("<AMAUTOMATE ACTIVITY=\"write_to_log\" LOGLEVEL=\"error\" TEXT=\"Disk full\" />", "Write the error \"Disk full\" to the log", null)]
        public void TaskServiceActionSteps(string markup, string description, string saved) => Steps.AssertEdited(markup, description, saved);

        /// <summary>
        /// A step without ACTIVITY gains ACTIVITY execute when saved, and &amp;#xA; keeps the
        /// embedded script's newline inside the attribute.
        /// </summary>
        [Theory]
        [InlineData("<AMSCRIPT ACTIVITY=\"execute\" FILENAME=\"C:\\scripts\\report.bas\" />", "Run the BASIC script in the file \"C:\\scripts\\report.bas\"", null)]
        [InlineData("<AMSCRIPT SCRIPT=\"Sub Main&#xA;End Sub\" />", "Run the embedded BASIC script", "<AMSCRIPT ACTIVITY=\"execute\" SCRIPT=\"Sub Main&#xA;End Sub\" />")]
        public void BasicScriptActionSteps(string markup, string description, string saved) => Steps.AssertEdited(markup, description, saved);

        /// <summary>
        /// The step, including both argument rows in their order, must save unchanged.
        /// </summary>
        [Fact]
        public void DllActionStep() => Steps.AssertEdited(
            "<AMDLL ACTIVITY=\"execute_function\" DLLFILEPATH=\"C:\\lib\\calc.dll\" TYPE=\"Calc.Math\" METHODNAME=\"Add\" RETURNTYPE=\"Int32\" RESULTVARIABLE=\"sum\" RESULTSTRUCTURE=\"\" UNLOADDLL=\"NO\">"
            + "<Argument ArgType=\"Int32\" ArgValue=\"2\" /><Argument ArgType=\"Int32\" ArgValue=\"3\" /></AMDLL>",
            "Call the function \"Add\" of the DLL \"C:\\lib\\calc.dll\" and store the result in the variable \"sum\"");

        [Theory]
        [InlineData("<AMJSON ACTIVITY=\"json_create\" JsonObject=\"order\" JsonString=\"{&quot;id&quot;: 7}\" />", "Create the JSON object \"order\"")]
        [InlineData("<AMJSON ACTIVITY=\"set_values\" JsonObject=\"order\"><NewValue IsNull=\"false\" Path=\"status\" Value=\"paid\" /><NewValue IsNull=\"true\" Path=\"note\" Value=\"\" /></AMJSON>",
            "Set values in the JSON object \"order\"")]
        [InlineData("<AMJSON ACTIVITY=\"get_values\" JsonObject=\"order\" Path=\"items[0].sku\" RESULTVARIABLE=\"sku\" />",
            "Get the values at the path \"items[0].sku\" of the JSON object \"order\" and store them in the variable \"sku\". ")]
        [InlineData("<AMJSON ACTIVITY=\"add_field\" JsonObject=\"order\" Path=\"customer\" NewField=\"age\" Type=\"number\" IsNull=\"FALSE\" NewValue=\"42\" />",
            "Add the numeric field \"age\" with the value \"42\" at the path \"customer\" to the JSON object \"order\"")]
        [InlineData("<AMJSON ACTIVITY=\"delete_field\" JsonObject=\"order\" Path=\"customer.age\" />", "Delete the field at the path \"customer.age\" from the JSON object \"order\"")]
        [InlineData("<AMJSON ACTIVITY=\"add_to\" JsonObject=\"order\" Path=\"items\" Type=\"text\" ADDTO=\"end\" IsNull=\"FALSE\" NewValue=\"gift wrap\" />",
            "Add the text \"gift wrap\" at the end of the array at the path \"items\" in the JSON object \"order\"")]
        [InlineData("<AMJSON ACTIVITY=\"delete_from\" JsonObject=\"order\" Path=\"items\" DeleteBy=\"index\" Index=\"2\" />",
            "Delete the entry at index 2 of the array at the path \"items\" in the JSON object \"order\"")]
        [InlineData("<AMJSON ACTIVITY=\"get_size\" JsonObject=\"order\" Path=\"items\" RESULTVARIABLE=\"count\" />",
            "Store the size of the array at the path \"items\" of the JSON object \"order\" in the variable \"count\"")]
        [InlineData("<AMJSON ACTIVITY=\"json_to_text\" JsonObject=\"order\" Path=\"\" resultVariable=\"text\" />", "Convert the JSON object \"order\" to text in the variable \"text\"")]
        [InlineData("<AMJSON ACTIVITY=\"json_deserialize\" JsonString=\"{&quot;id&quot;: 7}\" TYPENAME=\"Order\" RESULTSTRUCTURE=\"orderObject\" MAXLENGTH=\"4\" />",
            "Deserialize JSON text into the object \"orderObject\"")]
        [InlineData("<AMJSON ACTIVITY=\"json_serialize\" ResultVariable=\"json\" TYPENAME=\"Order\" RESULTSTRUCTURE=\"orderObject\" Format=\"NO\" />",
            "Serialize the object \"orderObject\" into JSON text")]
        public void JsonActionSteps(string markup, string description) => Steps.AssertEdited(markup, description);

        /// <summary>
        /// Model input and output property rows are kept as given, including the empty Value in
        /// create_session.
        /// </summary>
        [Theory]
        [InlineData("<AMML ACTIVITY=\"create_session\" SESSION=\"Model1\" LOCATION=\"C:\\models\\price.zip\"><ModelInputProperty Name=\"Size\" Type=\"Single\" Value=\"\" /><ModelOutputProperty Name=\"Score\" Type=\"Single\" /></AMML>",
            "Load the ML.NET model from \"C:\\models\\price.zip\" into session \"Model1\"")]
        [InlineData("<AMML ACTIVITY=\"run_model\" SESSION=\"Model1\" RESULTSTRUCTURE=\"prediction\" RESULTVARIABLE=\"json\"><ModelInputProperty Name=\"Size\" Type=\"Single\" Value=\"120\" /></AMML>",
            "Run the model of the session \"Model1\" and store the result in the object \"prediction\" and the output as JSON in the variable \"json\"")]
        [InlineData("<AMML ACTIVITY=\"close_model\" SESSION=\"Model1\" />", "Close the model session \"Model1\"")]
        public void MachineLearningActionSteps(string markup, string description) => Steps.AssertEdited(markup, description);

        [Fact]
        public void SecurityActionSteps()
        {
            // In character-set mode each option the input lacks is written out as NO, INCLUDE is
            // written empty, and LENGTH follows them in the saved order.
            Steps.AssertEdited("<AMSECURITY ACTIVITY=\"generate_password\" GENERATEUSING=\"characterset\" LENGTH=\"12\" SPECIAL=\"YES\" RESULTVARIABLE=\"pwd\" />",
                "Generate a password by CharacterSet into the variable \"pwd\" with a length of 12",
                "<AMSECURITY ACTIVITY=\"generate_password\" GENERATEUSING=\"characterset\" MINUS=\"NO\" UNDERLINE=\"NO\" SPACE=\"NO\" SPECIAL=\"YES\" BRACKETS=\"NO\" HIGHANSI=\"NO\" INCLUDE=\"\" LENGTH=\"12\" RESULTVARIABLE=\"pwd\" EXCLUDELOOKALIKE=\"NO\" NOREPEATINGCHARS=\"NO\" />");
            // The old AMAUTHENTICATE tag becomes AMSECURITY authenticate.
            Steps.AssertEdited("<AMAUTHENTICATE USERNAME=\"alice\" />", "Authenticate the user \"alice\"", "<AMSECURITY ACTIVITY=\"authenticate\" USERNAME=\"alice\" />");
            // A step with only a password is described without a user name.
            Steps.AssertSecret(Steps.AssertEdited("<AMSECURITY ACTIVITY=\"authenticate\" PASSWORD=\"@secret\" />", "Authenticate with a password"), "PASSWORD", "Password");
        }

        [Fact]
        public void TaskActionSteps()
        {
            // A managed-task start keeps its TASKID and stores the password encrypted under
            // PASSWORD, which loads back into TaskPassword.
            var start = Steps.AssertEdited("<AMTASK ACTIVITY=\"start\" MANAGEDTASK=\"Nightly report\" TASKID=\"{7A1C}\" PASSWORD=\"@secret\" />", "Start the managed task \"Nightly report\"");
            Steps.AssertSecret(start, "PASSWORD", "TaskPassword");
            Assert.Equal("{7A1C}", start.Saved.GetString("TASKID"));
            // With both an error number and a text, the description quotes the text and adds the
            // number in parentheses.
            Steps.AssertEdited("<AMTASK ACTIVITY=\"stop\" STATUSTYPE=\"ERROR\" ERRORNUMBER=\"42\" ERRORTEXT=\"Disk full\" />", "Stop this task with the error \"Disk full\" (number 42)");
            Steps.AssertSecret(Steps.AssertEdited("<AMTASK ACTIVITY=\"trigger\" MANAGEDTASK=\"Nightly report\" PASSWORD=\"@secret\" />",
                "Trigger the managed task \"Nightly report\" with its task password"), "PASSWORD", "TaskPassword");
            // The old AMENABLETASK tag is upgraded, and ENABLE NO is saved explicitly. By
            // contrast, Enable is left out, as ValuesSetBackToTheirDefaultsReplaceTheSavedOnes
            // shows.
            var disable = Steps.AssertEdited("<AMENABLETASK MANAGEDTASK=\"Nightly report\" ENABLE=\"NO\" PASSWORD=\"@secret\" />", "Disable the task \"Nightly report\" with its task password");
            Steps.AssertSecret(disable, "PASSWORD", "TaskPassword");
            Assert.Equal("NO", disable.Saved.GetString("ENABLE"));
            Steps.AssertEdited("<AMTASK ACTIVITY=\"call_function\" FUNCTIONNAME=\"Cleanup\" RESULTVARIABLE=\"status\" />", "Call the function \"Cleanup\" and store its result in the variable \"status\"");
        }

        [Fact]
        public void TypeActionSteps()
        {
            Steps.AssertEdited("<AMTYPE ACTIVITY=\"define\" CUSTOMTYPENAME=\"Customer\"><Property Type=\"String\" Name=\"Name\" Value=\"\" /><Property Type=\"Int32\" Name=\"Age\" Value=\"0\" /></AMTYPE>",
                "Define the type \"Customer\"");
            // The object step keeps its sizes and stores the passphrase encrypted under
            // PASSPHRASE, which the binder exposes as Passphrase.
            var created = Steps.AssertEdited("<AMTYPE ACTIVITY=\"create_object\" TYPENAME=\"Customer\" RESULTSTRUCTURE=\"customers\" ROWS=\"3\" COLUMNS=\"2\" PASSPHRASE=\"@secret\" />",
                "Create the object \"customers\" of the type \"Customer\"");
            Steps.AssertSecret(created, "PASSPHRASE", "Passphrase");
            Assert.Equal("3 2", created.Saved.GetString("ROWS") + " " + created.Saved.GetString("COLUMNS"));
            // Deriving from a web service keeps the authentication type, user name and WSDL path,
            // and stores the password encrypted.
            var derived = Steps.AssertEdited("<AMTYPE ACTIVITY=\"derived\" DEFINE=\"webservice\" WSDLURL=\"C:\\services\\orders.wsdl\" AUTHENTICATIONTYPE=\"basic\" USERNAME=\"svc\" PASSWORD=\"@secret\" />",
                "Derive types from \"C:\\services\\orders.wsdl\"");
            Steps.AssertSecret(derived, "PASSWORD", "Password");
            Assert.Equal("basic svc C:\\services\\orders.wsdl", string.Join(" ", derived.Saved.GetString("AUTHENTICATIONTYPE"), derived.Saved.GetString("USERNAME"), derived.Saved.GetString("WSDLURL")));
        }

        [Fact]
        public void WebServiceActionStep()
        {
            // One step holds two secrets, the proxy password and the passphrase, each checked
            // separately; both placeholders stand for the same plain text.
            var edited = Steps.AssertEdited("<AMWEBSERVICE ACTIVITY=\"execute\" WSDLURL=\"C:\\services\\orders.wsdl\" METHODNAME=\"GetOrder\" RESULTVARIABLE=\"order\" "
                + "PROXYTYPE=\"http\" PROXYSERVER=\"proxy.local\" PROXYPORT=\"3128\" PROXYPASSWORD=\"@secret\" PASSPHRASE=\"@secret\"><Argument ArgType=\"Int32\" ArgValue=\"7\" /></AMWEBSERVICE>",
                "Call the web service method \"GetOrder\" of \"C:\\services\\orders.wsdl\" and store the result in the variable \"order\"");
            Steps.AssertSecret(edited, "PROXYPASSWORD", "ProxyPassword");
            Steps.AssertSecret(edited, "PASSPHRASE", "Passphrase");
            Assert.Equal("http proxy.local 3128 GetOrder", string.Join(" ", edited.Saved.GetString("PROXYTYPE"), edited.Saved.GetString("PROXYSERVER"), edited.Saved.GetString("PROXYPORT"), edited.Saved.GetString("METHODNAME")));
            // The single argument row appears once after the save.
            Assert.Equal("<Argument ArgType=\"Int32\" ArgValue=\"7\" />", string.Concat(System.Xml.Linq.XElement.Parse(edited.Saved.ToString()).Elements()));
        }

        [Fact]
        public void ExamplePrintsEachStepAndNamesAnUnknownOne()
        {
            var output = new System.IO.StringWriter();
            // Program.Run reads one step per line: an unknown tag, a valid JSON step and an
            // unknown activity. Each unknown step is reported while the run goes on to the next
            // line, and the exit code is 1.
            int exit = Program.Run(new System.IO.StringReader("<AMFOO />\n<AMJSON ACTIVITY=\"json_create\" JsonObject=\"order\" JsonString=\"{}\" />\n<AMJSON ACTIVITY=\"nope\" />"), output);
            Assert.Equal(1, exit);
            Assert.Contains("Error: Unknown step tag \"AMFOO\".", output.ToString());
            // The known step's block gives the action name, the activity title and the
            // description, then indented error lines such as 28008. The expected text is converted
            // to the platform's line ending before the comparison.
            Assert.Contains("Action: JSON\r\nActivity: Create a JSON object\r\nDescription: Create the JSON object \"order\"\r\n  Error 28008: The type already exists.".Replace("\r\n", Environment.NewLine), output.ToString());
            Assert.Contains("Saved: <AMJSON ACTIVITY=\"json_create\" JsonObject=\"order\" JsonString=\"{}\" />", output.ToString());
            Assert.Contains("Error: Unknown ACTIVITY \"nope\" for AMJSON.", output.ToString());
        }

        [Fact]
        public void OldStepsAreUpgraded()
        {
            JsonAction json = new JsonAction();
            // The 11.6.2 step with RESULTSTRUCTURE and no ACTIVITY gains ACTIVITY json_deserialize
            // after its existing attributes; the other two steps come back unchanged.
            Assert.Equal("<AMJSON JsonString=\"{}\" RESULTSTRUCTURE=\"o\" ACTIVITY=\"json_deserialize\" />",
                json.UpgradeAML3("<AMJSON JsonString=\"{}\" RESULTSTRUCTURE=\"o\" />", new Version(11, 6, 2)));
            Assert.Equal("<AMJSON JsonString=\"{}\" />", json.UpgradeAML3("<AMJSON JsonString=\"{}\" />", new Version(11, 7, 0)));
            Assert.Equal("<AMJSON JSONOBJECT=\"o\" />", json.UpgradeAML3("<AMJSON JSONOBJECT=\"o\" />", new Version(11, 0, 0)));
            // The old AMDEFINETYPE tag of a version 10 step becomes AMTYPE with ACTIVITY derived
            // placed first. The upgraded markup then edits like a native derived step.
            string upgraded = new TypeAction().UpgradeAML("<AMDEFINETYPE WSDLURL=\"C:\\services\\orders.wsdl\" />", 10, 0, 0);
            Assert.Equal("<AMTYPE ACTIVITY=\"derived\" WSDLURL=\"C:\\services\\orders.wsdl\" />", upgraded);
            Assert.Equal("Derive types from \"C:\\services\\orders.wsdl\"", Steps.Edit(upgraded).Description);
        }
    }
}
