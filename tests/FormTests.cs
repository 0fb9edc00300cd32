/*
 * Drives a shown Form1 through its buttons and checks the results both in the database, queried
 * directly over Npgsql, and in the form's grids and list. xUnit builds a new instance for each
 * test, so every test starts with emptied tables and a fresh form, and the assembly attribute
 * keeps tests from sharing the database at once. Windows that the form opens are read and closed
 * by a polling timer, so a click that shows a modal dialog can return.
 */
using System;
using System.Configuration;
using System.Data.EntityClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EF_crud2.Tests
{
    // Clicks the buttons of a shown Form1 against the database that App.config names.
    public class FormTests : IDisposable
    {
        readonly Form1 form = new Form1();

        public FormTests()
        {
            // Products are deleted before Categories because a foreign key from products to
            // categories rejects the reverse order, as the last test shows.
            Sql("DELETE FROM \"Products\"; DELETE FROM \"Categories\"; UPDATE \"Employees\" SET \"City\" = NULL");
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        static string Sql(string sql)
        {
            // Takes the provider part of the Entity Framework connection string, so these checks
            // reach the same database as the form without going through the context.
            var entity = ConfigurationManager.ConnectionStrings["NorthwindEntities"].ConnectionString;
            using (var connection = new NpgsqlConnection(new EntityConnectionStringBuilder(entity).ProviderConnectionString))
            {
                connection.Open();
                // Convert.ToString turns a null or DBNull result into an empty string, so a query
                // that matches no row yields empty text.
                return Convert.ToString(new NpgsqlCommand(sql, connection).ExecuteScalar());
            }
        }

        void Click(string button)
        {
            ((Button)form.Controls[button]).PerformClick();
        }

        string Cells(string grid, string column)
        {
            // Joins one column's values over the grid's rows with '|'; for example, two rows whose
            // CategoryID is 7 give "7|7".
            return string.Join("|", ((DataGridView)form.Controls[grid]).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value));
        }

        // Runs action while a timer reads and closes the first other window that it opens.
        string ReadAndClose(Func<Form, object> read, Action action)
        {
            object seen = null;
            var timer = new Timer { Interval = 100 };
            // Tick runs on the UI thread only while action pumps messages, for example inside a
            // modal dialog or Application.Run, so it can close the window that keeps action from
            // returning.
            timer.Tick += (sender, e) =>
            {
                var other = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                if (other == null)
                    return;
                timer.Stop();
                seen = read(other);
                other.Close();
            };
            timer.Start();
            action();
            timer.Dispose();
            // If no other window appeared, seen stays null and null is returned.
            return (string)seen;
        }

        [Fact]
        public void StartOpensTheWindowWithItsControls()
        {
            // The entry point runs Program.Main, whose message loop ends only once the timer
            // closes the window it started; 7 is the expected count of that window's controls.
            Assert.Equal("EF - CRUD, 7", ReadAndClose(f => f.Text + ", " + f.Controls.Count,
                () => typeof(Form1).Assembly.EntryPoint.Invoke(null, null)));
        }

        [Fact]
        public void CriarInsertsACategoryKeyedByTheDatabase()
        {
            Click("btnCriar");
            string id = Sql("SELECT \"CategoryID\" FROM \"Categories\" WHERE \"CategoryName\" = 'Nova Categoria'");
            // A nonzero value shows that the database assigned the key and sent it back.
            Assert.NotEqual("0", id);
            Assert.Equal(id, Cells("gdvDados", "CategoryID"));
        }

        [Fact]
        public void AlterarSavesEmployeeOneAndCountsOnlyRealChanges()
        {
            // The second click must find nothing to save, so the list reports 1 changed object and
            // then 0.
            Click("btnAlterar");
            Click("btnAlterar");
            Assert.Equal("Brasilia|Brasil|Nova nota par ao empregado", Sql("SELECT concat_ws('|', \"City\", \"Country\", \"Notes\") FROM \"Employees\""));
            Assert.Equal("Objetos alterados : 1|City = Brasilia|Country = Brasil|Notes = Nova nota par ao empregado|Objetos alterados : 0",
                string.Join("|", ((ListBox)form.Controls["lstDados"]).Items.Cast<string>().Take(5)));
        }

        [Fact]
        public void Criar2InsertsTheCategoryWithItsTwoProducts()
        {
            Click("btnCriar2");
            Assert.Equal("Microsoft Visual Studio 2010|SilverLight 3",
                Sql("SELECT string_agg(\"ProductName\", '|' ORDER BY \"ProductID\") FROM \"Products\" JOIN \"Categories\" USING (\"CategoryID\")"));
            string id = Sql("SELECT \"CategoryID\" FROM \"Categories\"");
            Assert.Equal("Software", Cells("gdvDados", "CategoryName"));
            Assert.Equal(id + "|" + id, Cells("gdvProdutos", "CategoryID"));
        }

        [Fact]
        public void ExcluirDeletesSoftwareWithoutProducts()
        {
            Sql("INSERT INTO \"Categories\" (\"CategoryName\") VALUES ('Software'), ('Outra')");
            Click("btnExcluir");
            Click("btnExcluir");
            Assert.Equal("Outra", Sql("SELECT string_agg(\"CategoryName\", '|') FROM \"Categories\""));
            Assert.Equal("Outra", Cells("gdvDados", "CategoryName"));
        }

        [Fact]
        public void ExcluirShowsTheForeignKeyErrorAndKeepsSoftwareWithProducts()
        {
            Click("btnCriar2");
            // Reads the private msgbox_text field of the dialog that opens, which holds its
            // message text.
            string message = ReadAndClose(f => f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f),
                () => Click("btnExcluir"));
            Assert.StartsWith("Erro : Npgsql.PostgresException", message);
            Assert.Contains("violates foreign key constraint", message);
            Assert.Equal("Software", Sql("SELECT string_agg(\"CategoryName\", '|') FROM \"Categories\""));
        }
    }
}
