using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ElviNor.XDataToOutline
{
	[DesignerGenerated()]
	public partial class F_Main : Form
	{
		public F_Main()
		{
			__ENCAddToList(this);
			pErrMsgStr = "";
			InitializeComponent();
		}

		[DebuggerNonUserCode()]
		private static void __ENCAddToList(object value)
		{
			lock (__ENCList)
			{
				checked
				{
					if (__ENCList.Count == __ENCList.Capacity)
					{
						int aliveCount = 0;
						int lastIndex = __ENCList.Count - 1;
						int i = 0;
						while (i <= lastIndex)
						{
							WeakReference weakReference = __ENCList[i];
							if (weakReference.IsAlive)
							{
								if (i != aliveCount)
									__ENCList[aliveCount] = __ENCList[i];
								aliveCount++;
							}
							i++;
						}
						__ENCList.RemoveRange(aliveCount, __ENCList.Count - aliveCount);
						__ENCList.Capacity = __ENCList.Count;
					}
					__ENCList.Add(new WeakReference(RuntimeHelpers.GetObjectValue(value)));
				}
			}
		}

		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if ((disposing) && (this.components != null))
					this.components.Dispose();
			}
			finally
			{
				base.Dispose(disposing);
			}

		}

		//Required by the Windows Form Designer
		private IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(F_Main));
			this.Panel1 = new System.Windows.Forms.Panel();
			this.CMD_Cancel = new System.Windows.Forms.Button();
			this.CMD_OK = new System.Windows.Forms.Button();
			this.PAN_Description = new System.Windows.Forms.Panel();
			this.TXT_Description = new System.Windows.Forms.TextBox();
			this.Splitter1 = new System.Windows.Forms.Splitter();
			this.PAN_Main = new System.Windows.Forms.Panel();
			this.CMD_TextToXDATA = new System.Windows.Forms.Button();
			this.CMD_BlRefToXDATA = new System.Windows.Forms.Button();
			this.CMD_BlRefToXDATA_AUTO = new System.Windows.Forms.Button();
			this.Panel1.SuspendLayout();
			this.PAN_Description.SuspendLayout();
			this.PAN_Main.SuspendLayout();
			this.SuspendLayout();
			//
			//Panel1
			//
			this.Panel1.Controls.Add(this.CMD_Cancel);
			this.Panel1.Controls.Add(this.CMD_OK);
			this.Panel1.Dock = DockStyle.Bottom;
			this.Panel1.Location = new Point(0, 489);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new Size(263, 25);
			this.Panel1.TabIndex = 3;
			//
			//CMD_Cancel
			//
			this.CMD_Cancel.DialogResult = DialogResult.Cancel;
			this.CMD_Cancel.FlatAppearance.BorderColor = Color.Gray;
			this.CMD_Cancel.FlatAppearance.MouseDownBackColor = Color.LightBlue;
			this.CMD_Cancel.FlatAppearance.MouseOverBackColor = Color.LightBlue;
			this.CMD_Cancel.FlatStyle = FlatStyle.Flat;
			this.CMD_Cancel.Location = new Point(2, 2);
			this.CMD_Cancel.Name = "CMD_Cancel";
			this.CMD_Cancel.Size = new Size(81, 22);
			this.CMD_Cancel.TabIndex = 3;
			this.CMD_Cancel.Text = "Cancel";
			this.CMD_Cancel.UseVisualStyleBackColor = true;
			this.CMD_Cancel.Visible = false;
			//
			//CMD_OK
			//
			this.CMD_OK.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.CMD_OK.DialogResult = DialogResult.OK;
			this.CMD_OK.FlatAppearance.BorderColor = Color.Gray;
			this.CMD_OK.FlatAppearance.MouseDownBackColor = Color.LightSkyBlue;
			this.CMD_OK.FlatAppearance.MouseOverBackColor = Color.LightCyan;
			this.CMD_OK.FlatStyle = FlatStyle.Flat;
			this.CMD_OK.Location = new Point(84, 2);
			this.CMD_OK.Name = "CMD_OK";
			this.CMD_OK.Size = new Size(177, 22);
			this.CMD_OK.TabIndex = 2;
			this.CMD_OK.Text = "C L O S E";
			this.CMD_OK.UseVisualStyleBackColor = true;
			//
			//PAN_Description
			//
			this.PAN_Description.AutoScroll = true;
			this.PAN_Description.BorderStyle = BorderStyle.FixedSingle;
			this.PAN_Description.Controls.Add(this.TXT_Description);
			this.PAN_Description.Dock = DockStyle.Bottom;
			this.PAN_Description.Location = new Point(0, 157);
			this.PAN_Description.Name = "PAN_Description";
			this.PAN_Description.Size = new Size(263, 332);
			this.PAN_Description.TabIndex = 4;
			//
			//TXT_Description
			//
			this.TXT_Description.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.TXT_Description.BackColor = SystemColors.Info;
			this.TXT_Description.BorderStyle = BorderStyle.FixedSingle;
			this.TXT_Description.Enabled = false;
			this.TXT_Description.Location = new Point(1, 1);
			this.TXT_Description.Multiline = true;
			this.TXT_Description.Name = "TXT_Description";
			this.TXT_Description.Size = new Size(259, 328);
			this.TXT_Description.TabIndex = 0;
			this.TXT_Description.Text = resources.GetString("TXT_Description.Text");
			//
			//Splitter1
			//
			this.Splitter1.Dock = DockStyle.Bottom;
			this.Splitter1.Location = new Point(0, 153);
			this.Splitter1.Name = "Splitter1";
			this.Splitter1.Size = new Size(263, 4);
			this.Splitter1.TabIndex = 5;
			this.Splitter1.TabStop = false;
			//
			//PAN_Main
			//
			this.PAN_Main.BorderStyle = BorderStyle.FixedSingle;
			this.PAN_Main.Controls.Add(this.CMD_BlRefToXDATA_AUTO);
			this.PAN_Main.Controls.Add(this.CMD_BlRefToXDATA);
			this.PAN_Main.Controls.Add(this.CMD_TextToXDATA);
			this.PAN_Main.Dock = DockStyle.Fill;
			this.PAN_Main.Location = new Point(0, 0);
			this.PAN_Main.Name = "PAN_Main";
			this.PAN_Main.Size = new Size(263, 153);
			this.PAN_Main.TabIndex = 6;
			//
			//CMD_TextToXDATA
			//
			this.CMD_TextToXDATA.FlatAppearance.MouseDownBackColor = Color.LightSkyBlue;
			this.CMD_TextToXDATA.FlatAppearance.MouseOverBackColor = Color.LightCyan;
			this.CMD_TextToXDATA.FlatStyle = FlatStyle.Flat;
			this.CMD_TextToXDATA.Location = new Point(5, 4);
			this.CMD_TextToXDATA.Name = "CMD_TextToXDATA";
			this.CMD_TextToXDATA.Size = new Size(191, 24);
			this.CMD_TextToXDATA.TabIndex = 0;
			this.CMD_TextToXDATA.Text = "Text ==> XDATA";
			this.CMD_TextToXDATA.UseVisualStyleBackColor = true;
			//
			//CMD_BlRefToXDATA
			//
			this.CMD_BlRefToXDATA.FlatAppearance.MouseDownBackColor = Color.LightSkyBlue;
			this.CMD_BlRefToXDATA.FlatAppearance.MouseOverBackColor = Color.LightCyan;
			this.CMD_BlRefToXDATA.FlatStyle = FlatStyle.Flat;
			this.CMD_BlRefToXDATA.Location = new Point(5, 34);
			this.CMD_BlRefToXDATA.Name = "CMD_BlRefToXDATA";
			this.CMD_BlRefToXDATA.Size = new Size(191, 24);
			this.CMD_BlRefToXDATA.TabIndex = 1;
			this.CMD_BlRefToXDATA.Text = "BlockAtts ==> XDATA";
			this.CMD_BlRefToXDATA.UseVisualStyleBackColor = true;
			//
			//CMD_BlRefToXDATA_AUTO
			//
			this.CMD_BlRefToXDATA_AUTO.FlatAppearance.MouseDownBackColor = Color.LightSkyBlue;
			this.CMD_BlRefToXDATA_AUTO.FlatAppearance.MouseOverBackColor = Color.LightCyan;
			this.CMD_BlRefToXDATA_AUTO.FlatStyle = FlatStyle.Flat;
			this.CMD_BlRefToXDATA_AUTO.Location = new Point(5, 64);
			this.CMD_BlRefToXDATA_AUTO.Name = "CMD_BlRefToXDATA_AUTO";
			this.CMD_BlRefToXDATA_AUTO.Size = new Size(191, 24);
			this.CMD_BlRefToXDATA_AUTO.TabIndex = 2;
			this.CMD_BlRefToXDATA_AUTO.Text = "BlockAtts ==> XDATA (auto)";
			this.CMD_BlRefToXDATA_AUTO.UseVisualStyleBackColor = true;
			//
			//F_Main
			//
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(263, 514);
			this.Controls.Add(this.PAN_Main);
			this.Controls.Add(this.Splitter1);
			this.Controls.Add(this.PAN_Description);
			this.Controls.Add(this.Panel1);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.MinimumSize = new Size(250, 34);
			this.Name = "F_Main";
			this.Text = "ElviNor_WriteObjectInfo_to_XData";
			this.Panel1.ResumeLayout(false);
			this.PAN_Description.ResumeLayout(false);
			this.PAN_Description.PerformLayout();
			this.PAN_Main.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		internal virtual Panel Panel1 {
			[DebuggerNonUserCode()]
			get { return _Panel1; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
			set { _Panel1 = value; }
		}
		private Panel _Panel1;
		internal virtual Button CMD_Cancel {
			[DebuggerNonUserCode()]
			get { return _CMD_Cancel; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
			set { _CMD_Cancel = value; }
		}
		private Button _CMD_Cancel;
		internal virtual Button CMD_OK {
			[DebuggerNonUserCode()]
			get { return _CMD_OK; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
			set {
				EventHandler value_Click = CMD_OK_Click;
				if (_CMD_OK != null) {
					_CMD_OK.Click -= value_Click;
				}
				_CMD_OK = value;
				if (_CMD_OK != null) {
					_CMD_OK.Click += value_Click;
				}
			}
		}
		private Button _CMD_OK;
		internal virtual Panel PAN_Description {
			[DebuggerNonUserCode()]
			get { return _PAN_Description; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
			set { _PAN_Description = value; }
		}
		private Panel _PAN_Description;
		internal virtual TextBox TXT_Description {
			[DebuggerNonUserCode()]
			get { return _TXT_Description; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
			set { _TXT_Description = value; }
		}
		private TextBox _TXT_Description;
		internal virtual Splitter Splitter1 {
			[DebuggerNonUserCode()]
			get { return _Splitter1; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
			set { _Splitter1 = value; }
		}
		private Splitter _Splitter1;
		internal virtual Panel PAN_Main {
			[DebuggerNonUserCode()]
			get { return _PAN_Main; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
			set { _PAN_Main = value; }
		}
		private Panel _PAN_Main;
		internal virtual Button CMD_TextToXDATA {
			[DebuggerNonUserCode()]
			get { return _CMD_TextToXDATA; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
			set {
				EventHandler value_Click = CMD_TextToXDATA_Click;
				if (_CMD_TextToXDATA != null) {
					_CMD_TextToXDATA.Click -= value_Click;
				}
				_CMD_TextToXDATA = value;
				if (_CMD_TextToXDATA != null) {
					_CMD_TextToXDATA.Click += value_Click;
				}
			}
		}
		private Button _CMD_TextToXDATA;
		internal virtual Button CMD_BlRefToXDATA {
			[DebuggerNonUserCode()]
			get { return _CMD_BlRefToXDATA; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
			set {
				EventHandler value_Click = CMD_BlRefToXDATA_Click;
				if (_CMD_BlRefToXDATA != null) {
					_CMD_BlRefToXDATA.Click -= value_Click;
				}
				_CMD_BlRefToXDATA = value;
				if (_CMD_BlRefToXDATA != null) {
					_CMD_BlRefToXDATA.Click += value_Click;
				}
			}
		}
		private Button _CMD_BlRefToXDATA;
		internal virtual Button CMD_BlRefToXDATA_AUTO {
			[DebuggerNonUserCode()]
			get { return _CMD_BlRefToXDATA_AUTO; }
			[MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode()]
			set {
				EventHandler value_Click = CMD_BlRefToXDATA_AUTO_Click;
				if (_CMD_BlRefToXDATA_AUTO != null) {
					_CMD_BlRefToXDATA_AUTO.Click -= value_Click;
				}
				_CMD_BlRefToXDATA_AUTO = value;
				if (_CMD_BlRefToXDATA_AUTO != null) {
					_CMD_BlRefToXDATA_AUTO.Click += value_Click;
				}
			}
		}
		private Button _CMD_BlRefToXDATA_AUTO;

		private static System.Collections.Generic.List<System.WeakReference> __ENCList = new System.Collections.Generic.List<System.WeakReference>();
	}
}
