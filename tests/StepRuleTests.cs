/*
 * Checks the rules binders keep while a step is loaded, edited and saved. These include required
 * values that throw naming their parameter, number parsing, the BPA mode of the start-task step,
 * stop-task status types, create-object array sizes, JSON null and default values, and the keys
 * each password mode saves. Binders are driven either through Steps.Edit, which loads and saves a
 * step as the example host does, or directly through Load and Save with a StepContext built for
 * the owning action. The last two tests check that saving twice does not repeat child rows, and
 * that loading or saving replaces values instead of keeping stale ones.
 */
using System;
using System.Reflection;
using System.Xml.Linq;
using AutoMate.Plugins.Advanced.Actions;
using AutoMate.Plugins.Advanced.Binders.AutoMateActions;
using AutoMate.Plugins.Advanced.Binders.DLL;
using AutoMate.Plugins.Advanced.Binders.Security;
using AutoMate.Plugins.Advanced.Binders.TaskActions;
using AutoMate.Plugins.Advanced.Binders.Type;
using AutoMate.Plugins.Advanced.Binders.WebService;
using AutoMate.Utilities.v11;
using Example;
using Xunit;

namespace AutoMate.Plugins.Advanced.Tests
{
    public class StepRuleTests
    {
        /// <summary>
        /// Reading a required R property must throw MissingRequiredParameterException, and its
        /// message must contain the step parameter's name, e.g. BACKUPARCHIVENAME for an unset
        /// backup archive.
        /// </summary>
        private static void Missing(string parameter, Func<object> read) =>
            Assert.Contains(parameter, Assert.Throws<MissingRequiredParameterException>(() => read()).Message);

        [Fact]
        public void RequiredValuesThrowNamingTheParameter()
        {
            Missing("BACKUPARCHIVENAME", () => new BackupAutoMateBinder().RArchiveFile);
            Missing("TEXT", () => new WriteToLogBinder().RLog);
            // A path made of a single space counts as missing, just as an unset one does.
            Missing("DLLFILEPATH", () => new ExecuteFunctionBinder { DllPath = " " }.RDllPath);
            Missing("FUNCTIONNAME", () => new CallFunctionBinder().RFunctionName);
            Missing("MANAGEDTASK", () => new EnableDisableTaskBinder().RManagedTask);
            Missing("TASKFILE", () => new StartTaskBinder().RTaskFile);
            Missing("CUSTOMTYPENAME", () => new DefineBinder().RCustomType);
            Missing("WSDLURL", () => new DerivedBinder().RWsdl);
            // With JsonObject given, the message names resultVariable in the mixed case the step
            // itself uses.
            Missing("resultVariable", () => new JsonToTextBinder { JsonObject = "o" }.RResultVariable);
            Missing("Index", () => new JsonDeleteFromBinder().RJsonIndexToDelete);
            // RFilter checks a value passed in with a name. Both "" and " " count as missing, and
            // the message carries the upper-case key: USERNAME for "Username", LENGTH for
            // "Length".
            Missing("USERNAME", () => new AuthenticateBinder().RFilter("", "Username"));
            Missing("LENGTH", () => new GeneratePasswordBinder().RFilter(" ", "Length"));
            Missing("ERRORNUMBER", () => new StopTaskBinder().RCustomeError);
            // Numeric values parse to int, so "42" gives 42. Text that is not a number throws
            // FormatException whose whole message is the parameter name, and TIMEOUT below follows
            // the same rule.
            Assert.Equal(42, new StopTaskBinder { CustomeError = "42" }.RCustomeError);
            Assert.Equal("ERRORNUMBER", Assert.Throws<FormatException>(() => new StopTaskBinder { CustomeError = "forty" }.RCustomeError).Message);
            Assert.Equal("TIMEOUT", Assert.Throws<FormatException>(() => new WebServiceControlBinder { Timeout = "soon" }.RTimeout).Message);
        }

        [Fact]
        public void StartTaskInBpaModeKeepsOnlyTheTaskFile()
        {
            // The step names both a task file and a managed task with its ID and encrypted
            // password, so the mode decides which of them survive a save.
            string markup = "<AMTASK ACTIVITY=\"start\" TASKFILE=\"C:\\tasks\\report.aml\" MANAGEDTASK=\"Nightly report\" TASKID=\"{7A1C}\" PASSWORD=\"@secret\" />";
            // InfoManager.IsBPA is static and shared by the whole process, so the finally block
            // turns it off again before the second half runs.
            InfoManager.IsBPA = true;
            try
            {
                var bpa = Steps.Edit(markup);
                Assert.Equal("Start the task file \"C:\\tasks\\report.aml\"", bpa.Description);
                // In BPA mode only ACTIVITY and TASKFILE are saved; MANAGEDTASK, TASKID and
                // PASSWORD are dropped.
                Assert.Equal("<AMTASK ACTIVITY=\"start\" TASKFILE=\"C:\\tasks\\report.aml\" />", bpa.Saved.ToString());
            }
            finally
            {
                InfoManager.IsBPA = false;
            }
            // Outside BPA mode the same markup loads with the managed-task column chosen. It saves
            // without TASKFILE and keeps the task ID.
            var managed = Steps.Edit(markup);
            Assert.Equal(TaskColumns.ManagedTask, ((StartTaskBinder)managed.Reloaded).TaskColumns);
            Assert.False(managed.Saved.Has("TASKFILE"));
            Assert.Equal("{7A1C}", managed.Saved.GetString("TASKID"));
        }

        /// <summary>
        /// Old AMSTOPTASK steps are saved as AMTASK with ACTIVITY stop. The status type is read in
        /// any case and saved in upper case, and an error keeps ERRORNUMBER or ERRORTEXT. A
        /// cancelled status is described as aborted and saved without STATUSTYPE and without the
        /// error number.
        /// </summary>
        [Theory]
        [InlineData("<AMSTOPTASK STATUSTYPE=\"success\" />", "Stop this task as successful", "<AMTASK ACTIVITY=\"stop\" STATUSTYPE=\"SUCCESS\" />")]
        [InlineData("<AMSTOPTASK STATUSTYPE=\"Error\" ERRORNUMBER=\"7\" />", "Stop this task with the error number 7", "<AMTASK ACTIVITY=\"stop\" STATUSTYPE=\"ERROR\" ERRORNUMBER=\"7\" />")]
        [InlineData("<AMSTOPTASK STATUSTYPE=\"ERROR\" ERRORTEXT=\"Late\" />", "Stop this task with the error \"Late\"", "<AMTASK ACTIVITY=\"stop\" STATUSTYPE=\"ERROR\" ERRORTEXT=\"Late\" />")]
        [InlineData("<AMSTOPTASK STATUSTYPE=\"cancelled\" ERRORNUMBER=\"7\" />", "Stop this task as aborted", "<AMTASK ACTIVITY=\"stop\" />")]
        public void StopTaskStatusTypes(string markup, string description, string saved) => Steps.AssertEdited(markup, description, saved);

        [Fact]
        public void CreateObjectReadsTheArrayDimensionFromItsSizes()
        {
            // Builds a binder for an Int32 object from the given size attributes, loaded against a
            // TypeAction context.
            CreateObjectBinder Load(string sizes)
            {
                CreateObjectBinder binder = new CreateObjectBinder();
                binder.Load(AmlParam.Parse("<AMTYPE TYPENAME=\"Int32\" RESULTSTRUCTURE=\"grid\" " + sizes + " />"), new StepContext(new TypeAction()));
                return binder;
            }
            Assert.False(Load("").IsArray);
            // The dimension counts the sizes given in order, and a size not given reads as 0. For
            // example, ROWS=4 and COLUMNS=5 give Two with a depth of 0.
            CreateObjectBinder one = Load("ROWS=\"4\""), two = Load("ROWS=\"4\" COLUMNS=\"5\""), three = Load("ROWS=\"4\" COLUMNS=\"5\" DEPTH=\"6\"");
            Assert.Equal((Dimension.One, 4, 0, 0), (one.Dimension, one.RRows, one.RColumns, one.RDepth));
            Assert.Equal((Dimension.Two, 4, 5, 0), (two.Dimension, two.RRows, two.RColumns, two.RDepth));
            Assert.Equal((Dimension.Three, 4, 5, 6), (three.Dimension, three.RRows, three.RColumns, three.RDepth));
            // DEPTH without COLUMNS does not make a third dimension. The dimension falls back to
            // One, and reading RRows then throws naming ROWS even though the step sets ROWS to 4.
            CreateObjectBinder gap = Load("ROWS=\"4\" DEPTH=\"6\"");
            Assert.Equal(Dimension.One, gap.Dimension);
            Missing("ROWS", () => gap.RRows);
        }

        [Fact]
        public void JsonAddValuesDefaultByTypeAndNull()
        {
            // Until it is set, NewValue depends on the JSON type: a number starts as "0" and a
            // Boolean as "True".
            JsonAddBinder add = new JsonAddBinder { Type = JsonTypes.Number };
            Assert.Equal("0", add.NewValue);
            add.Type = JsonTypes.Boolean;
            Assert.Equal("True", add.NewValue);
            // IsNull turns the value into an empty string. Clearing IsNull brings back the type's
            // default rather than keeping the empty string.
            add.IsNull = true;
            Assert.Equal("", add.NewValue);
            add.IsNull = false;
            Assert.Equal("True", add.NewValue);
            // JsonAddToBinder keeps the same rule under its own property names, JsonTypes and
            // ValueToAdd.
            JsonAddToBinder addTo = new JsonAddToBinder { JsonTypes = JsonTypes.Number, IsNull = true };
            Assert.Equal("", addTo.ValueToAdd);
            addTo.IsNull = false;
            Assert.Equal("0", addTo.ValueToAdd);
            // A null field saves an empty NewValue, so the "stale" text from the markup is not
            // kept, and the description says "null" instead of quoting a value.
            var nullField = Steps.Edit("<AMJSON ACTIVITY=\"add_field\" JsonObject=\"o\" NewField=\"f\" Type=\"text\" IsNull=\"TRUE\" NewValue=\"stale\" />");
            Assert.Equal("Add the field \"f\" with a null value to the JSON object \"o\"", nullField.Description);
            Assert.Equal("", nullField.Saved.GetString("NewValue", null));
            Assert.Equal("Add a null entry at the start of the array in the JSON object \"o\"",
                Steps.Edit("<AMJSON ACTIVITY=\"add_to\" JsonObject=\"o\" Type=\"number\" ADDTO=\"start\" IsNull=\"TRUE\" />").Description);
        }

        [Fact]
        public void GeneratePasswordSavesTheKeysOfItsMode()
        {
            // The old AMGENERATEPASSWORD tag is saved as AMSECURITY generate_password. In pattern
            // mode UPPERCASE is dropped, while EXCLUDELOOKALIKE and NOREPEATINGCHARS are written
            // as NO although the input lacks them.
            var pattern = Steps.Edit("<AMGENERATEPASSWORD GENERATEUSING=\"pattern\" PATTERN=\"uullddd\" PERMUTE=\"YES\" UPPERCASE=\"NO\" RESULTVARIABLE=\"pwd\" />");
            Assert.Equal("Generate a password by Pattern into the variable \"pwd\" with the pattern \"uullddd\"", pattern.Description);
            Assert.Equal("<AMSECURITY ACTIVITY=\"generate_password\" GENERATEUSING=\"pattern\" PATTERN=\"uullddd\" PERMUTE=\"YES\" RESULTVARIABLE=\"pwd\" EXCLUDELOOKALIKE=\"NO\" NOREPEATINGCHARS=\"NO\" />",
                pattern.Saved.ToString());
            // When a step carries both UPPERCASE and UPPDERCASE, the load takes UPPDERCASE's NO
            // over UPPERCASE's YES. The save writes that value under UPPERCASE only.
            var old = Steps.Edit("<AMSECURITY ACTIVITY=\"generate_password\" UPPERCASE=\"YES\" UPPDERCASE=\"NO\" />");
            Assert.False(((GeneratePasswordBinder)old.Reloaded).bUpperCase);
            Assert.Equal("NO", old.Saved.GetString("UPPERCASE"));
            Assert.False(old.Saved.Has("UPPDERCASE"));
        }

        [Theory]
        [InlineData("<AMDLL ACTIVITY=\"execute_function\" DLLFILEPATH=\"C:\\lib\\calc.dll\"><Argument ArgType=\"Int32\" ArgValue=\"2\" /></AMDLL>")]
        [InlineData("<AMWEBSERVICE ACTIVITY=\"execute\" WSDLURL=\"C:\\s.wsdl\"><Argument ArgType=\"Int32\" ArgValue=\"7\" /></AMWEBSERVICE>")]
        [InlineData("<AMTYPE ACTIVITY=\"define\" CUSTOMTYPENAME=\"Customer\"><Property Type=\"String\" Name=\"Name\" Value=\"\" /></AMTYPE>")]
        [InlineData("<AMTYPE ACTIVITY=\"create_object\" TYPENAME=\"Customer\"><Property Type=\"String\" Name=\"Name\" Value=\"Ann\" /></AMTYPE>")]
        [InlineData("<AMJSON ACTIVITY=\"set_values\" JsonObject=\"order\"><NewValue IsNull=\"false\" Path=\"status\" Value=\"paid\" /></AMJSON>")]
        [InlineData("<AMML ACTIVITY=\"create_session\" SESSION=\"M\"><ModelInputProperty Name=\"Size\" Type=\"Single\" Value=\"\" /><ModelOutputProperty Name=\"Score\" Type=\"Single\" /></AMML>")]
        [InlineData("<AMML ACTIVITY=\"run_model\" SESSION=\"M\"><ModelInputProperty Name=\"Size\" Type=\"Single\" Value=\"120\" /></AMML>")]
        public void SavingALoadedStepTwiceKeepsEachRowOnce(string markup)
        {
            // Each case holds child rows (arguments, properties, JSON values or model properties),
            // and Save writes them into the same AmlParam it loaded from.
            AmlParam step = AmlParam.Parse(markup);
            ActivityInfo activity = Program.FindActivity(step, out ActionInfo action);
            GenericBinder binder = (GenericBinder)Activator.CreateInstance(activity.GetType().GetCustomAttribute<ActivityAttribute>().BinderType);
            StepContext context = new StepContext(action);
            binder.Load(step, context);
            binder.Save(step, context);
            // The second save must replace the rows written by the first. The child elements are
            // then compared as text with the input, so a repeated row fails.
            binder.Save(step, context);
            Assert.Equal(string.Concat(XElement.Parse(markup).Elements()), string.Concat(XElement.Parse(step.ToString()).Elements()));
        }

        [Fact]
        public void ValuesSetBackToTheirDefaultsReplaceTheSavedOnes()
        {
            StepContext context = new StepContext(new WebServiceAction());
            AmlParam step = AmlParam.Parse("<AMWEBSERVICE ACTIVITY=\"execute\" WSDLURL=\"C:\\s.wsdl\" PROXYTYPE=\"http\" PROXYPORT=\"3128\" TIMEOUT=\"30\" />");
            ExecuteBinder web = new ExecuteBinder();
            web.Load(step, context);
            // The new values must overwrite the saved attributes. If the save left an old
            // attribute in place, the reload below would read http, 3128 or 30 again.
            web.ProxyType = ProxyType.None;
            web.ProxyPort = "808";
            web.Timeout = "100";
            web.Save(step, context);
            web = new ExecuteBinder();
            web.Load(step, context);
            Assert.Equal((ProxyType.None, "808", "100"), (web.ProxyType, web.ProxyPort, web.Timeout));

            context = new StepContext(new TaskAction());
            // The password is stored encrypted through the context, the same way the action stores
            // it.
            AmlParam disabled = AmlParam.Parse("<AMTASK ACTIVITY=\"enable_disable\" MANAGEDTASK=\"a\" ENABLE=\"NO\" PASSWORD=\"" + context.Encrypt("pw") + "\" />");
            EnableDisableTaskBinder task = new EnableDisableTaskBinder();
            task.Load(disabled, context);
            // Loading a second step into the same binder resets whatever that step leaves out. A
            // missing ENABLE reads as Enable and a missing PASSWORD as null, not as the values
            // from the first load.
            task.Load(AmlParam.Parse("<AMTASK ACTIVITY=\"enable_disable\" MANAGEDTASK=\"b\" />"), context);
            Assert.Equal((EnableDisable.Enable, null), (task.EnableDisable, task.TaskPassword));
            // Saving Enable into the first step removes its ENABLE attribute instead of leaving NO
            // there.
            task.Save(disabled, context);
            Assert.False(disabled.Has("ENABLE"));
        }
    }
}
