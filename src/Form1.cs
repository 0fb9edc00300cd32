using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Data.Objects;

namespace EF_crud2
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Replaced by a new context in every handler, so each click works against its own fresh
        /// unit of work and sees no objects tracked by an earlier click.
        /// </summary>
        private NorthwindEntities contexto = null;

        public Form1()
        {
            InitializeComponent();

        }

        private void btnCriar_Click(object sender, EventArgs e)
        {
            //Instanciar o modelo relacional
            contexto = new NorthwindEntities();

            // The 0 passed as the key is a placeholder; the database is expected to assign the
            // real CategoryID when the row is inserted.
            Categories nova = Categories.CreateCategories(0, "Nova Categoria");

            //incluir a categoria no objeto set de objetos (Categories)
            contexto.AddObject("Categories", nova);

            //Persistindo os dados/salvar as alterações no banco de dados
            try
            {
                //gravar no modelo relacional
                contexto.SaveChanges();
                //exibir os objetos na tela
                exibirObjetos();
            }
            catch (Exception erro)
            {

                // Only the inner exception is shown, since the database error usually sits there;
                // when it is null the message shows nothing after the prefix.
                MessageBox.Show("Erro : " + erro.InnerException);
            }






        }

        public void exibirObjetos()
        {
            //instanciar o modelo
            contexto = new NorthwindEntities();
            // Runs on a brand-new context, so the grid shows rows read back from the database
            // rather than the objects just saved.
            var dados = from c in contexto.Categories
                        select c;

            //dataBind do grid para os objetos (dados que estão na variável dados)
            gdvDados.DataSource = dados.ToList();


        }

        private void btnAlterar_Click(object sender, EventArgs e)
        {
            int cont = 0;
            contexto = new NorthwindEntities();

            //executar a consulta para pegar o primeiro empregado (objeto) cujo Id = 1
            var empregado = contexto.Employees.FirstOrDefault(emp => emp.EmployeeID == 1);

            //alterar os dados do empregado encontrado
            if (empregado != null)
            {
                empregado.City = "Brasilia";
                empregado.Notes = "Nova nota par ao empregado";
                empregado.Country = "Brasil";

                //alterar os dados no banco e salvar no banco de dados
                cont = contexto.SaveChanges();

            }

            //mostrar na tela os objetos alterados
            lstDados.Items.Add("Objetos alterados : " + cont);
            // These lines run even when the save block is skipped (empty when no employee is found), and
            // they read the in-memory values, which may differ from the database if saving failed.
            lstDados.Items.Add("City = " + empregado?.City);
            lstDados.Items.Add("Country = " + empregado?.Country);
            lstDados.Items.Add("Notes = " + empregado?.Notes);


        }

        private void btnCriar2_Click(object sender, EventArgs e)
        {
            contexto = new NorthwindEntities();

            Categories c = new Categories();
            c.CategoryName = "Software";
            c.Description = "Produtos - Software";

            //Obtenho a coleção de produtos da categoria que acabei de criar e inserir um produto 
            //na referida coleção
            c.Products.Add(new Products()
            {
                ProductName = "Microsoft Visual Studio 2010"
            });

            // Both products are inserted with the category by one SaveChanges, which fills in
            // their CategoryID from the new category key.
            c.Products.Add(new Products()
            {
                ProductName = "SilverLight 3"
            });

            //inserir o objeto c(categoria + coleção de produtos) no objeto set (Categories)
            contexto.AddToCategories(c);

            //dar um commit para efetivar a transação
            contexto.SaveChanges();
            exibirObjetos();

            //gerar um dataBind do datagridview para a coleção de produtos.
            gdvProdutos.DataSource = c.Products;



        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            contexto = new NorthwindEntities();

            //pesquisa da Categoria cujo nome seja igual a Software...
            var categoria = contexto.Categories.FirstOrDefault(c => c.CategoryName == "Software");
            if (categoria == null)
                return;

            // Only marks the category for deletion; nothing reaches the database until
            // SaveChanges, where related products can make the delete fail.
            contexto.DeleteObject(categoria);

            //verificar se ocorre a exclusão baseado na integridade referencial. Não pode ocorrer, pois existem produtos 
            //relacionados com a categoria
            try
            {
                contexto.SaveChanges();
                exibirObjetos();
            }
            catch (Exception erro)
            {
                MessageBox.Show("Erro : " + erro.InnerException);
            }



        }
    }
}
