namespace ProductionLineGroupingPlugin.AddPrinterWizard
{
    partial class MultiDeviceConnectionPanel
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableDeviceConfiguration = new WELVIVO.Common.TableLayoutPanelDB(this.components);
            this.labelPositionHeader = new WelviVik.Controls.ACLabel(this.components);
            this.labelDeviceTypeHeader = new WelviVik.Controls.ACLabel(this.components);
            this.labelPortHeader = new WelviVik.Controls.ACLabel(this.components);
            this.labelAddressHeader = new WelviVik.Controls.ACLabel(this.components);
            this.tableDeviceConfiguration.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableDeviceConfiguration
            // 
            this.tableDeviceConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableDeviceConfiguration.AutoSize = true;
            this.tableDeviceConfiguration.ColumnCount = 4;
            this.tableDeviceConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableDeviceConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableDeviceConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableDeviceConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableDeviceConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableDeviceConfiguration.Controls.Add(this.labelPositionHeader, 0, 0);
            this.tableDeviceConfiguration.Controls.Add(this.labelDeviceTypeHeader, 1, 0);
            this.tableDeviceConfiguration.Controls.Add(this.labelPortHeader, 2, 0);
            this.tableDeviceConfiguration.Controls.Add(this.labelAddressHeader, 3, 0);
            this.tableDeviceConfiguration.Location = new System.Drawing.Point(3, 3);
            this.tableDeviceConfiguration.Name = "tableDeviceConfiguration";
            this.tableDeviceConfiguration.RowCount = 2;
            this.tableDeviceConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableDeviceConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableDeviceConfiguration.Size = new System.Drawing.Size(480, 45);
            this.tableDeviceConfiguration.TabIndex = 1;
            // 
            // labelPositionHeader
            // 
            this.labelPositionHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPositionHeader.AutoSize = true;
            this.labelPositionHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPositionHeader.Location = new System.Drawing.Point(3, 3);
            this.labelPositionHeader.Name = "labelPositionHeader";
            this.labelPositionHeader.Size = new System.Drawing.Size(114, 13);
            this.labelPositionHeader.TabIndex = 0;
            this.labelPositionHeader.Text = "Position";
            this.labelPositionHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDeviceTypeHeader
            // 
            this.labelDeviceTypeHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDeviceTypeHeader.AutoSize = true;
            this.labelDeviceTypeHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDeviceTypeHeader.Location = new System.Drawing.Point(123, 3);
            this.labelDeviceTypeHeader.Name = "labelDeviceTypeHeader";
            this.labelDeviceTypeHeader.Size = new System.Drawing.Size(114, 13);
            this.labelDeviceTypeHeader.TabIndex = 1;
            this.labelDeviceTypeHeader.Text = "Device Type";
            this.labelDeviceTypeHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPortHeader
            // 
            this.labelPortHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPortHeader.AutoSize = true;
            this.labelPortHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPortHeader.Location = new System.Drawing.Point(243, 3);
            this.labelPortHeader.Name = "labelPortHeader";
            this.labelPortHeader.Size = new System.Drawing.Size(114, 13);
            this.labelPortHeader.TabIndex = 2;
            this.labelPortHeader.Text = "Port";
            this.labelPortHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelAddressHeader
            // 
            this.labelAddressHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAddressHeader.AutoSize = true;
            this.labelAddressHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAddressHeader.Location = new System.Drawing.Point(363, 3);
            this.labelAddressHeader.Name = "labelAddressHeader";
            this.labelAddressHeader.Size = new System.Drawing.Size(114, 13);
            this.labelAddressHeader.TabIndex = 3;
            this.labelAddressHeader.Text = "Address/Id";
            this.labelAddressHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MultiDeviceConnectionPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableDeviceConfiguration);
            this.Name = "MultiDeviceConnectionPanel";
            this.Size = new System.Drawing.Size(486, 170);
            this.tableDeviceConfiguration.ResumeLayout(false);
            this.tableDeviceConfiguration.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private WELVIVO.Common.TableLayoutPanelDB tableDeviceConfiguration;
        private WelviVik.Controls.ACLabel labelPositionHeader;
        private WelviVik.Controls.ACLabel labelDeviceTypeHeader;
        private WelviVik.Controls.ACLabel labelPortHeader;
        private WelviVik.Controls.ACLabel labelAddressHeader;
    }
}
