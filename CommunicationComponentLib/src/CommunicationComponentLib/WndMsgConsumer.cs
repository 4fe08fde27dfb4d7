/*
 * Event-argument types and a hidden form that turns the online server's window messages into
 * events. The form's handle, read through WindowHandle, is given to the server session as its
 * notify window. WndProc maps each known message id to one event and passes WParam or LParam as an
 * int, then hands every message, known or not, to the base form. Events start with empty
 * delegates, so they are non-null without subscribers. Handlers run on the thread that owns the
 * window.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Messaging;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PadtOnlineServerLib;

namespace CommunicationComponentLib
{
    public delegate void MessageEventHandler(Object sender, MessageEventStringArgs args);
    public delegate void MessageEventHandlerIntArg(Object sender, MessageEventIntArgs args);
    public class MessageEventStringArgs : EventArgs
    {
        public string message;

        public MessageEventStringArgs(string message)
        {
            this.message = message;
        }
    }
    public class MessageEventIntArgs : EventArgs
    {
        public int param;

        public MessageEventIntArgs(int param)
        {
            this.param = param;
        }
    }


    public class WndMsgConsumer : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;


        public event MessageEventHandlerIntArg VarTabUploadFinish = delegate { };
		public event MessageEventHandlerIntArg OnHistQueryFinished = delegate { };
		public event EventHandler ConnInterupted = delegate { };
		public event EventHandler NewOnlineDataAvailable = delegate { };


        /// <summary>
        /// Never shown; the window exists only to receive messages once its handle is created.
        /// </summary>
        public WndMsgConsumer()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            Visible = false;

        }
        protected override void WndProc(ref Message m)
        {
            
            switch (m.Msg)
            {
                // WParam is passed on; the upload handler treats a value above 0 as success.
                case (int)OnlSrvMessageIds.PADT_ONLINE_SERVER_NOTIFY_VARTAB_UPLOAD_FINISHED:
					MessageEventIntArgs args0 = new MessageEventIntArgs((int)m.WParam);
                    if (VarTabUploadFinish != null)
                        VarTabUploadFinish(this, args0);     
                    break;
				// Raised with null arguments; the subscriber clears its sessions.
				case (int)OnlSrvMessageIds.PADT_ONLINE_SERVER_NOTIFY_CONNECTION_INTERRUPTED:
					if (ConnInterupted != null)
						ConnInterupted(this, null);		
					break;
				case (int)OnlSrvMessageIds.PADT_ONLINE_SERVER_NOTIFY_NEW_STATUS_DATA:
					if (NewOnlineDataAvailable != null)
						NewOnlineDataAvailable(this, null);		
					break;
				// Replies with WParam of 0 or below are dropped; otherwise LParam, which
				// CommunicationComponent uses as the query id, is passed on.
				case (int)OnlSrvMessageIds.PADT_ONLINE_SERVER_NOTIFY_HIST_QUERY_FINISHED:
                {
					if ((int)m.WParam > 0)
					{
						MessageEventIntArgs args1 = new MessageEventIntArgs((int)m.LParam);
						if (OnHistQueryFinished != null)
							OnHistQueryFinished(this, args1);
					}
					break;
				}
            }
            
            //处理完消息,记得给父类
            base.WndProc(ref m); 
        }

       
        /// <summary>
        /// Reading Handle creates the window if it does not exist yet; the int matches
        /// SetNotifyWindow's parameter.
        /// </summary>
        public int WindowHandle
        {
            get
            {
                // Get Windows Handler from the Form
                return (int)Handle;
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes the designer container when called from Dispose, not from a finalizer.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "WndMsgConsumer";
        }
        #endregion

    }
}
