/*
 * Wraps an outgoing command with its id, a send status, error text and a local creation time;
 * MessageStatus builds these and moves them between three status codes.
 */
using System;

namespace Rain.Data
{
    public class MessageOut
    {
        public int MsgID;
        public object Msg;
        public int Status;
        public string ErrMsg;
		public DateTime TimeStamp;
        /// <summary>
        /// A new message starts unsent and is stamped with local time.
        /// </summary>
        public MessageOut(object cmd, int id)
        {
            MsgID = id;
            Msg = cmd;
            Status = MessageStatus.MSG_UNSEND;
			TimeStamp = DateTime.Now;
			ErrMsg = null;
        }
    }

	public static class MessageStatus
	{
		public const int MSG_UNSEND = 0;
		public const int MSG_SENDED = 1;
		public const int MSG_ERR = 2;

		// 不区分线程
		public static MessageOut CreateMessage(object msg, int id)
		{
			return new MessageOut(msg, id);
		}

		// 不区分线程
		public static void ChangeStatus(MessageOut ms, int status, string errMsg=null)
		{
			// Codes outside 0..2 are ignored, so a status of 3 leaves the message unchanged.
			if (status >= MSG_UNSEND && status <= MSG_ERR)
			{
				ms.Status = status;
				// An empty errMsg keeps earlier error text, so moving from MSG_ERR to MSG_SENDED
				// leaves the old ErrMsg.
				if (!string.IsNullOrEmpty(errMsg))
				{
					ms.ErrMsg = errMsg;
				}
			}
		}
	}
}
