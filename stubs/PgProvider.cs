// Stand-in: a minimal Entity Framework 4 provider for PostgreSQL over Npgsql, since no served package gives
// System.Data.Entity one. It writes SQL for just the command trees this program's jobs produce, constants as
// parameters, and hands Mono's System.Data.Entity.dll the XSD schemas it lacks as ones that let any model through.
using System;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using Npgsql;

namespace EF_crud2.Stubs
{
    public class PgFactory : DbProviderFactory, IServiceProvider
    {
        public static readonly PgFactory Instance = new PgFactory();

        static PgFactory()
        {
            AppDomain.CurrentDomain.ResourceResolve += (sender, e) => e.Name.StartsWith("System.Data.Resources.") ? new Schemas() : null;
        }

        public override DbConnection CreateConnection()
        {
            return new NpgsqlConnection();
        }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(DbProviderServices) ? new PgServices() : null;
        }
    }

    class Schemas : Assembly
    {
        public override Stream GetManifestResourceStream(string name)
        {
            string xsd = "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'" + (!name.Contains("ProviderManifest") ? "/>"
                : " targetNamespace='" + PgManifest.Namespace + "'><xs:element name='ProviderManifest'><xs:complexType><xs:sequence>"
                + "<xs:any processContents='skip' maxOccurs='unbounded'/></xs:sequence><xs:anyAttribute processContents='skip'/>"
                + "</xs:complexType></xs:element></xs:schema>");
            return new MemoryStream(Encoding.UTF8.GetBytes(xsd));
        }
    }

    class PgServices : DbProviderServices
    {
        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // Always returns "15" without querying the connection, unlike a real provider, whose
            // token depends on the server the connection reaches.
            return "15";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new PgManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree tree)
        {
            var command = new NpgsqlCommand();
            command.CommandText = new PgSql { Command = command }.Write(tree);
            return CreateCommandDefinition(command);
        }
    }

    class PgManifest : DbXmlEnabledProviderManifest
    {
        public const string Namespace = "http://schemas.microsoft.com/ado/2006/04/edm/providermanifest";

        /// <summary>
        /// Declares only int4 and text as store types, far fewer than a full PostgreSQL provider
        /// manifest lists.
        /// </summary>
        public PgManifest()
            : base(XmlReader.Create(new StringReader("<ProviderManifest Namespace='PG' xmlns='" + Namespace + "'><Types>"
                + "<Type Name='int4' PrimitiveTypeKind='Int32'/><Type Name='text' PrimitiveTypeKind='String'><FacetDescriptions>"
                + "<MaxLength Constant='true' DefaultValue='1073741823'/><Unicode Constant='true' DefaultValue='true'/>"
                + "<FixedLength Constant='true' DefaultValue='false'/></FacetDescriptions></Type></Types></ProviderManifest>")))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var kind = ((PrimitiveType)storeType.EdmType).PrimitiveTypeKind;
            return TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(kind));
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            // Throws for every type, whereas a real provider maps each EDM type to a store type.
            throw new NotSupportedException();
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // Throws for every information type, whereas a real provider returns its store schema
            // definition and mapping readers here.
            throw new NotSupportedException();
        }
    }

    class PgSql
    {
        public NpgsqlCommand Command;

        public string Write(DbCommandTree tree)
        {
            if (tree is DbQueryCommandTree query)
                return Sql(query.Query);
            var target = ((DbModificationCommandTree)tree).Target;
            string table = Quote(((DbScanExpression)target.Expression).Target.Name) + " AS " + Quote(target.VariableName);
            switch (tree)
            {
                case DbInsertCommandTree insert:
                    return "INSERT INTO " + table + " (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(Column))
                        + ") VALUES (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(s => Sql(s.Value)))
                        + ") RETURNING " + Columns(insert.Returning);
                case DbUpdateCommandTree update:
                    return "UPDATE " + table + " SET " + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(s => Column(s) + " = " + Sql(s.Value)))
                        + " WHERE " + Sql(update.Predicate);
            }
            return "DELETE FROM " + table + " WHERE " + Sql(((DbDeleteCommandTree)tree).Predicate);
        }

        string Sql(DbExpression e)
        {
            switch (e)
            {
                case DbScanExpression scan:
                    return "SELECT * FROM " + Quote(scan.Target.Name);
                case DbProjectExpression project:
                    return "SELECT " + Columns(project.Projection) + " FROM " + From(project.Input);
                case DbFilterExpression filter:
                    return "SELECT * FROM " + From(filter.Input) + " WHERE " + Sql(filter.Predicate);
                case DbLimitExpression limit:
                    return Sql(limit.Argument) + " LIMIT " + Sql(limit.Limit);
                case DbPropertyExpression property:
                    return Sql(property.Instance) + "." + Quote(property.Property.Name);
                case DbVariableReferenceExpression variable:
                    return Quote(variable.VariableName);
                case DbComparisonExpression equals when e.ExpressionKind == DbExpressionKind.Equals:
                    return "(" + Sql(equals.Left) + " = " + Sql(equals.Right) + ")";
                case DbNullExpression _:
                    return "NULL";
                case DbConstantExpression constant:
                    return "@" + Command.Parameters.AddWithValue("p" + Command.Parameters.Count, constant.Value).ParameterName;
            }
            // Only the kinds above are written, and equality is the only comparison; any other
            // expression throws, where a real provider translates the full command-tree set.
            throw new NotSupportedException(e.ExpressionKind.ToString());
        }

        string From(DbExpressionBinding input)
        {
            return "(" + Sql(input.Expression) + ") AS " + Quote(input.VariableName);
        }

        string Columns(DbExpression row)
        {
            var names = ((RowType)row.ResultType.EdmType).Properties;
            return string.Join(", ", ((DbNewInstanceExpression)row).Arguments.Select((a, i) => Sql(a) + " AS " + Quote(names[i].Name)));
        }

        static string Column(DbSetClause clause)
        {
            return Quote(((DbPropertyExpression)clause.Property).Property.Name);
        }

        static string Quote(string name)
        {
            return "\"" + name + "\"";
        }
    }
}
