/*
 * Binds the write-to-log action's message text and logging level to properties. Save stores the
 * level only when it differs from UserMessage, and Load passes UserMessage to GetEnum as the
 * fallback, so the default level survives a round trip without being written. RLog is the checked
 * accessor for the required text.
 */
using AutoMate.Plugins.Advanced.Actions;

namespace AutoMate.Plugins.Advanced.Binders.AutoMateActions
{
    public class WriteToLogBinder : GenericBinder
    {
        #region Properties
        private string _Log;
        public string Log
        {
            get
            {
                return _Log;
            }
            set
            {
                _Log = value;
                RaisePropertyChanged(nameof(Log));
            }
        }

        private LoggingLevel _LoggingLevel;
        public LoggingLevel LoggingLevel
        {
            get
            {
                return _LoggingLevel;
            }
            set
            {
                _LoggingLevel = value;
                RaisePropertyChanged(nameof(LoggingLevel));
            }
        }
        #endregion

        #region ReadOnlyProperties
        /// <summary>
        /// Throws MissingRequiredParameterException with the key TEXT when Log is null or empty;
        /// otherwise it returns Log unchanged.
        /// </summary>
        public string RLog
        {
            get
            {
                if (string.IsNullOrEmpty(Log))
                    throw new MissingRequiredParameterException(PLog);
                return Log;
            }
        }
        #endregion

        #region Constants
        private const string PLoggingLevel = "LOGLEVEL";

        /// <summary>
        /// Equal to the level that Load and Save treat as the default, though both name
        /// LoggingLevel.UserMessage directly rather than this constant.
        /// </summary>
        public const LoggingLevel Default_LoggingLevel = LoggingLevel.UserMessage;

        private const string PLog = "TEXT";

        #endregion

        #region Methods
        public override void Load(AmlParam p, IContext context)
        {
            base.Load(p, context);
            LoggingLevel = p.GetEnum<LoggingLevel>(PLoggingLevel, LoggingLevel.UserMessage);
            Log = p.GetString(PLog);
        }

        public override void Save(AmlParam p, IContext context)
        {
            base.Save(p, context);
            // Example: a level of UserMessage writes no LOGLEVEL entry, while any other level is
            // written and read back by GetEnum.
            if (LoggingLevel != LoggingLevel.UserMessage)
            {
                p.Set(PLoggingLevel, LoggingLevel);
            }

            p.Set(PLog, Log);
        }
        #endregion
    }
}
