using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace sdmsV2
{
    public static class NotificationClass
    {
        /// <summary>
        /// Short-lived notices at the bottom-right corner of the caller's window. A notice takes
        /// no focus, stays on top and closes itself after the given time or on a click.
        /// </summary>
        public static class NotificationManager
        {
            private const int NoticeMargin = 10;

            // Notices still open, so a new one is stacked above the ones already shown.
            private static readonly List<NotificationForm> openNotices = new List<NotificationForm>();

            public static void Show(Control p_caller, string p_text, Color p_color, int p_interval)
            {
                NotificationForm notice = new NotificationForm(p_text, p_color);

                Rectangle area = AreaGet(p_caller);
                int offset = 0;
                foreach (NotificationForm openNotice in openNotices)
                {
                    offset += openNotice.Height + NoticeMargin;
                }

                notice.Location = new Point(area.Right - notice.Width - NoticeMargin, area.Bottom - notice.Height - NoticeMargin - offset);
                notice.FormClosed += notice_FormClosed;
                openNotices.Add(notice);

                Timer closeTimer = new Timer();
                closeTimer.Interval = Math.Max(1, p_interval);
                closeTimer.Tick += (sender, e) =>
                {
                    closeTimer.Stop();
                    closeTimer.Dispose();
                    if (!notice.IsDisposed)
                        notice.Close();
                };

                notice.Show();
                closeTimer.Start();
            }

            private static void notice_FormClosed(object sender, FormClosedEventArgs e)
            {
                NotificationForm notice = (NotificationForm)sender;
                openNotices.Remove(notice);
                notice.Dispose();
            }

            /// <summary>
            /// Screen area of the window the caller sits in. A form hosted inside another one
            /// (TopLevel false) hands on to its outer form; without any form the notice goes to
            /// the working area of the primary screen.
            /// </summary>
            private static Rectangle AreaGet(Control p_caller)
            {
                Form callerForm = null;
                if (p_caller != null && !p_caller.IsDisposed)
                    callerForm = p_caller as Form ?? p_caller.FindForm();

                while (callerForm != null && !callerForm.TopLevel && callerForm.Parent != null)
                {
                    callerForm = callerForm.Parent.FindForm();
                }

                if (callerForm == null || callerForm.IsDisposed || !callerForm.TopLevel || callerForm.WindowState == FormWindowState.Minimized)
                    return Screen.PrimaryScreen.WorkingArea;

                return callerForm.Bounds;
            }
        }

        /// <summary>
        /// The notice itself: a borderless window with the text on a coloured label.
        /// </summary>
        private class NotificationForm : Form
        {
            private Label lbText;

            public NotificationForm(string p_text, Color p_color)
            {
                lbText = new Label();
                SuspendLayout();
                // lbText
                lbText.AutoSize = true;
                lbText.MaximumSize = new Size(300, 0);
                lbText.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                lbText.ForeColor = Color.FromArgb(17, 17, 17);
                lbText.BackColor = p_color;
                lbText.Location = new Point(10, 10);
                lbText.Name = "lbText";
                lbText.Text = p_text;
                lbText.Click += notice_Click;
                // NotificationForm
                BackColor = p_color;
                Controls.Add(lbText);
                FormBorderStyle = FormBorderStyle.None;
                MaximizeBox = false;
                MinimizeBox = false;
                Name = "NotificationForm";
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
                Text = p_text;
                TopMost = true;
                Click += notice_Click;
                ResumeLayout(false);

                Size textSize = lbText.GetPreferredSize(new Size(300, 0));
                ClientSize = new Size(Math.Max(textSize.Width, 300) + 20, textSize.Height + 20);
            }

            protected override bool ShowWithoutActivation
            {
                get { return true; }
            }

            private void notice_Click(object sender, EventArgs e)
            {
                Close();
            }
        }
    }
}
