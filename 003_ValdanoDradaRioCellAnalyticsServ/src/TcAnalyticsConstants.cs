/*
 * String constants that end up in serialized messages. They cover message types for the envelope's
 * message_type, names for action types, move types and move contexts, and action statuses. The
 * values are lower-case with underscores and are what the server receives, so renaming a constant
 * is harmless but changing its value changes the data sent.
 */
namespace Valdano.DradaRio.Cell.AnalyticsServiceCommunication
{
    public class TcAnalyticsConstants
    {
        /// <summary>
        /// Context names for where a setting or message originates. The writer does not use them.
        /// </summary>
        public static class ApplicationContext
        {
            public const string INSTALLATION = "installation";
            public const string USER_OPTIONS = "user_options";
        }

        /// <summary>
        /// Each message class returns one of these from Type. The writer copies that value into
        /// message_type, and the Type property itself is not serialized.
        /// </summary>
        public static class MessageTypes
        {
            public const string INSTALLATION_SUMMARY = "installation_summary";
            public const string UPDATE = "application_update";
            public const string STARTUP = "application_startup";
            public const string EXIT = "application_exit";
            public const string USER_ACTION = "action_executed_by_user";
            public const string MOVE_ACTION = "move_executed_by_user";
            public const string VECTOR_ORIENTATION_ACTION = "vector_orientation_changed_by_user";
            public const string DOCUMENT_CHANGE = "document_change";
            public const string FEEDBACK_RATING = "feedback_rating";
            public const string FEEDBACK_DETAILS = "feedback_details";
            public const string HELP = "help";
        }

        /// <summary>
        /// Plain strings; nothing here limits callers to these values.
        /// </summary>
        public static class UserActionTypes
        {
            public const string MINI_TOOLBAR = "mini_toolbar";
            public const string TOOL = "tool";
            public const string SC_COMMAND = "sc_command";
            public const string NATIVE_SC_COMMAND = "native_sc_command";
            public const string WPF_COMMAND = "wpf_command";
            public const string TASKPANEL = "taskpanel";
        }

        public static class MoveTypes
        {
            public const string JOG_TEXT = "jog_text";
            public const string JOG_BUTTON = "jog_button";
            public const string MOVE_TOOL = "move_tool";
        }

        public static class MoveContexts
        {
            public const string PROCESSING_STATE = "processing_state";
            public const string FEATURE = "feature";
            public const string FIXTURE_SETUP = "fixture_setup";
            public const string MACHINE_TABLE = "machine_table";
            public const string NC_ORIGIN = "nc_origin";
            public const string SETUP = "setup";
        }

        /// <summary>
        /// Chosen by TcActionInformation from the exception it receives; completed is used when
        /// there is none.
        /// </summary>
        public static class UserActionStatus
        {
            public const string CANCELED = "canceled";
            public const string COMPLETED = "completed";
            public const string FAILED = "failed";
            public const string DENIED = "denied";
        }
    }
}
