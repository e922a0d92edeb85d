/*
 * Binds the stop-task action, which ends with one of three outcomes: success, error with an
 * optional number and text, or aborted. The outcome is stored as text under STATUSTYPE and
 * compared without regard to case on Load. Save writes no status for an aborted outcome, and Load
 * maps any status other than SUCCESS or ERROR to Aborted. RCustomeError turns the stored error
 * number text into an int through GetInt.
 */
using AutoMate.Plugins.Advanced.Actions;
using System;
using System.Text;

namespace AutoMate.Plugins.Advanced.Binders.TaskActions
{
    public class StopTaskBinder : GenericBinder
    {
        private StopTaskColumns _StopTaskColumns;
        public StopTaskColumns StopTaskColumns
        {
            get
            {
                return _StopTaskColumns;
            }
            set
            {
                _StopTaskColumns = value;
                RaisePropertyChanged(nameof(StopTaskColumns));
            }
        }

        private string _CustomeError;
        public string CustomeError
        {
            get
            {
                return _CustomeError;
            }
            set
            {
                _CustomeError = value;
                RaisePropertyChanged(nameof(CustomeError));
            }
        }

        private string _CustomeErrorText;
        public string CustomeErrorText
        {
            get
            {
                return _CustomeErrorText;
            }
            set
            {
                _CustomeErrorText = value;
                RaisePropertyChanged(nameof(CustomeErrorText));
            }
        }


        private const string PStatusType = "STATUSTYPE";
        private const string PCustomeError = "ERRORNUMBER";
        private const string PCustomeErrorText = "ERRORTEXT";

        /// <summary>
        /// Hands the error text and its key ERRORNUMBER to GetInt; the conversion, and how bad or
        /// empty text is handled, happen there.
        /// </summary>
        public int RCustomeError
        {
            get
            {
                return GetInt(PCustomeError, CustomeError);
            }
        }

        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            // Example: "success", "Success" and "SUCCESS" all select Success because the
            // comparison ignores case, while "ERR" falls through to Aborted.
            if (p.GetString(PStatusType).Equals("SUCCESS", StringComparison.InvariantCultureIgnoreCase))
            {
                StopTaskColumns = StopTaskColumns.Success;
            }
            else if (p.GetString(PStatusType).Equals("ERROR", StringComparison.InvariantCultureIgnoreCase))
            {
                StopTaskColumns = StopTaskColumns.Error;
                // The error number and text are read only for the Error outcome, so for the other
                // outcomes they keep their previous values.
                CustomeError = p.GetString(PCustomeError);
                CustomeErrorText = p.GetString(PCustomeErrorText);
            }
            else
            {
                StopTaskColumns = StopTaskColumns.Aborted;
            }

        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            if (StopTaskColumns == StopTaskColumns.Error)
            {
                // Assigning the value it already holds still runs the setter, so Save raises
                // PropertyChanged for StopTaskColumns.
                StopTaskColumns = StopTaskColumns.Error;
                p.Set(PStatusType, "ERROR");
                if (!string.IsNullOrEmpty(CustomeError))
                {
                    p.Set(PCustomeError, CustomeError);
                }
                if (!string.IsNullOrEmpty(CustomeErrorText))
                {
                    p.Set(PCustomeErrorText, CustomeErrorText);
                }
            }
            else if (StopTaskColumns == StopTaskColumns.Success)
            {
                StopTaskColumns = StopTaskColumns.Success;
                p.Set(PStatusType, "SUCCESS");
            }
            else
            {
                StopTaskColumns = StopTaskColumns.Aborted;
            }


        }
    }
}
