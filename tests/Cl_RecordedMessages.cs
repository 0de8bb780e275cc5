using System.Collections.Generic;
using elmeTia.Utilities;

namespace elmeTia.Dictionary.Tests
{
    /// <summary>
    /// Takes the library's messages in place of message boxes: records them and answers each
    /// question with Answer.
    /// </summary>
    public class Cl_RecordedMessages : Cl_Message
    {
        public List<string> Errors { get; } = new List<string>();
        public List<string> Questions { get; } = new List<string>();
        public bool Answer { get; set; } = true;

        public static Cl_RecordedMessages Install()
        {
            Cl_RecordedMessages vrnMessages = new Cl_RecordedMessages();
            Cl_Message.Messages = vrnMessages;
            return vrnMessages;
        }

        public override void Error(string vrpMessage)
        {
            Errors.Add(vrpMessage);
        }

        public override bool Question(string vrpMessage)
        {
            Questions.Add(vrpMessage);
            return Answer;
        }
    }
}
