namespace EF_crud2
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox lstDados;
        private System.Windows.Forms.Button btnCriar;
        private System.Windows.Forms.DataGridView gdvDados;
        private System.Windows.Forms.Button btnAlterar;
        private System.Windows.Forms.Button btnCriar2;
        private System.Windows.Forms.DataGridView gdvProdutos;
        private System.Windows.Forms.Button btnExcluir;
        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstDados = new System.Windows.Forms.ListBox();
            this.btnCriar = new System.Windows.Forms.Button();
            this.gdvDados = new System.Windows.Forms.DataGridView();
            this.btnAlterar = new System.Windows.Forms.Button();
            this.btnCriar2 = new System.Windows.Forms.Button();
            this.gdvProdutos = new System.Windows.Forms.DataGridView();
            this.btnExcluir = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gdvDados)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdvProdutos)).BeginInit();
            this.SuspendLayout();
            // 
            // lstDados
            // 
            this.lstDados.FormattingEnabled = true;
            this.lstDados.Location = new System.Drawing.Point(13, 13);
            this.lstDados.Name = "lstDados";
            this.lstDados.Size = new System.Drawing.Size(240, 82);
            this.lstDados.TabIndex = 0;
            // 
            // btnCriar
            // 
            this.btnCriar.Location = new System.Drawing.Point(13, 257);
            this.btnCriar.Name = "btnCriar";
            this.btnCriar.Size = new System.Drawing.Size(160, 33);
            this.btnCriar.TabIndex = 1;
            this.btnCriar.Text = "Criar Objetos";
            this.btnCriar.UseVisualStyleBackColor = true;
            this.btnCriar.Click += new System.EventHandler(this.btnCriar_Click);
            // 
            // gdvDados
            // 
            this.gdvDados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gdvDados.Location = new System.Drawing.Point(12, 101);
            this.gdvDados.Name = "gdvDados";
            this.gdvDados.Size = new System.Drawing.Size(477, 150);
            this.gdvDados.TabIndex = 2;
            // 
            // btnAlterar
            // 
            this.btnAlterar.Location = new System.Drawing.Point(260, 13);
            this.btnAlterar.Name = "btnAlterar";
            this.btnAlterar.Size = new System.Drawing.Size(98, 23);
            this.btnAlterar.TabIndex = 3;
            this.btnAlterar.Text = "Alterar objetos";
            this.btnAlterar.UseVisualStyleBackColor = true;
            this.btnAlterar.Click += new System.EventHandler(this.btnAlterar_Click);
            // 
            // btnCriar2
            // 
            this.btnCriar2.Location = new System.Drawing.Point(280, 257);
            this.btnCriar2.Name = "btnCriar2";
            this.btnCriar2.Size = new System.Drawing.Size(209, 33);
            this.btnCriar2.TabIndex = 4;
            this.btnCriar2.Text = "Criar Entidade Com Entidade Associada";
            this.btnCriar2.UseVisualStyleBackColor = true;
            this.btnCriar2.Click += new System.EventHandler(this.btnCriar2_Click);
            // 
            // gdvProdutos
            // 
            this.gdvProdutos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gdvProdutos.Location = new System.Drawing.Point(13, 299);
            this.gdvProdutos.Name = "gdvProdutos";
            this.gdvProdutos.Size = new System.Drawing.Size(476, 150);
            this.gdvProdutos.TabIndex = 5;
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(180, 257);
            this.btnExcluir.Name = "btnExcluir";
            this.btnExcluir.Size = new System.Drawing.Size(94, 33);
            this.btnExcluir.TabIndex = 6;
            this.btnExcluir.Text = "Excluir Objeto";
            this.btnExcluir.UseVisualStyleBackColor = true;
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 461);
            this.Controls.Add(this.btnExcluir);
            this.Controls.Add(this.gdvProdutos);
            this.Controls.Add(this.btnCriar2);
            this.Controls.Add(this.btnAlterar);
            this.Controls.Add(this.gdvDados);
            this.Controls.Add(this.btnCriar);
            this.Controls.Add(this.lstDados);
            this.Name = "Form1";
            this.Text = "EF - CRUD";
            ((System.ComponentModel.ISupportInitialize)(this.gdvDados)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gdvProdutos)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
