using System.Drawing;
using System.Windows.Forms;

namespace Win_IPDT
{
	partial class Form_Patch
	{
		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		///  Required method for Designer support - do not modify
		///  the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			button1 = new Button();
			button2 = new Button();
			progressBar1 = new ProgressBar();
			label1 = new Label();
			button3 = new Button();
			label2 = new Label();
			checkBox1 = new CheckBox();
			SuspendLayout();
			// 
			// button1
			// 
			button1.Location = new Point(359, 22);
			button1.Margin = new Padding(3, 4, 3, 4);
			button1.Name = "button1";
			button1.Size = new Size(95, 76);
			button1.TabIndex = 0;
			button1.Text = "Ignore \r\nJust run IPDT";
			button1.UseVisualStyleBackColor = true;
			button1.Click += button1_Click;
			// 
			// button2
			// 
			button2.Location = new Point(359, 128);
			button2.Margin = new Padding(3, 4, 3, 4);
			button2.Name = "button2";
			button2.Size = new Size(95, 69);
			button2.TabIndex = 1;
			button2.Text = "Download Update";
			button2.UseVisualStyleBackColor = true;
			button2.Click += button2_Click;
			// 
			// progressBar1
			// 
			progressBar1.Location = new Point(28, 108);
			progressBar1.Margin = new Padding(3, 4, 3, 4);
			progressBar1.Name = "progressBar1";
			progressBar1.Size = new Size(317, 10);
			progressBar1.TabIndex = 2;
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new Point(112, 128);
			label1.Name = "label1";
			label1.Size = new Size(153, 21);
			label1.TabIndex = 3;
			label1.Text = "Download Completed !";
			// 
			// button3
			// 
			button3.Location = new Point(130, 153);
			button3.Margin = new Padding(3, 4, 3, 4);
			button3.Name = "button3";
			button3.Size = new Size(104, 34);
			button3.TabIndex = 4;
			button3.Text = "Continue";
			button3.UseVisualStyleBackColor = true;
			button3.Click += button3_Click;
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new Point(24, 35);
			label2.Name = "label2";
			label2.Size = new Size(49, 21);
			label2.TabIndex = 5;
			label2.Text = "label2";
			// 
			// checkBox1
			// 
			checkBox1.AutoSize = true;
			checkBox1.Location = new Point(12, 194);
			checkBox1.Name = "checkBox1";
			checkBox1.Size = new Size(260, 25);
			checkBox1.TabIndex = 6;
			checkBox1.Text = "Do not show me this notication again";
			checkBox1.UseVisualStyleBackColor = true;
			checkBox1.CheckedChanged += checkBox1_CheckedChanged;
			// 
			// Form_Patch
			// 
			AutoScaleDimensions = new SizeF(8F, 21F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.White;
			ClientSize = new Size(473, 230);
			Controls.Add(checkBox1);
			Controls.Add(label2);
			Controls.Add(button3);
			Controls.Add(label1);
			Controls.Add(progressBar1);
			Controls.Add(button2);
			Controls.Add(button1);
			Font = new Font("Intel Clear", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			Margin = new Padding(3, 4, 3, 4);
			MaximumSize = new Size(491, 277);
			MinimumSize = new Size(491, 277);
			Name = "Form_Patch";
			ShowIcon = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "IPDT Update";
			FormClosed += Form_Patch_FormClosed;
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		private Button button1;
		private Button button2;
		private ProgressBar progressBar1;
		private Label label1;
		private Button button3;
		private Label label2;
		private CheckBox checkBox1;
	}
}
