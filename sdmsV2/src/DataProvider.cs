/*
 * Reads document types, projects, addresses, documents, OCR text, contracts, reminders, row counts
 * and a schema version number, and runs update scripts, against either a SQL Server Compact
 * database or a MySQL server. Most public entry points read Properties.Settings.Default.UseMySQL
 * on every call and forward to a Local or MySQL twin: the value 1 selects MySQL and any other
 * value selects the local database. Every twin opens its own connection from
 * LittleHelper.ConnectionStringGet, runs its SQL, maps result rows by column position through
 * LittleHelper's Safe…Get readers and disposes the connection before returning. Nothing is cached
 * between calls, and each twin pair must keep the same column list and order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Threading.Tasks;

namespace sdmsV2
{
    /// <summary>
    /// The class has no fields, so calls share no state. Every query builds and disposes its own
    /// connection, which lets the Task.Run counters and reminder loaders at the end run at the same
    /// time as other calls without sharing a connection object.
    /// </summary>
    public static class DataProvider
    {
        #region Categories
        /// <summary>
        /// The setting is read anew on each call, so a change to UseMySQL takes effect on the next
        /// call. Only the exact value 1 routes to MySQL. Values such as 0, 2 or -1 all fall through
        /// to the local database file.
        /// </summary>
        public static List<cDocumentType> DocumentTypesGet()
        {
            if(Properties.Settings.Default.UseMySQL == 1)
            {
                return DocumentTypesGetMySQL();
            }
            else
            {
                return DocumentTypesGetLocal();
            }
        }
        /// <summary>
        /// Returns a list of all document types in the local database.
        /// </summary>
        /// <returns>a list of all the document types in the local database!</returns>
        private static List<cDocumentType> DocumentTypesGetLocal()
        {
            List<cDocumentType> resultList = new List<cDocumentType>();
            // Both twins take their string from the same LittleHelper.ConnectionStringGet call.
            // Whatever it returns has to suit the engine the setting picked, or Open throws and
            // the exception leaves this method uncaught.
            using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();

                // The three selected columns are read back by ordinal 0, 1 and 2 in the loop
                // below. Reordering or inserting a column here without changing the constructor
                // call would move names into descriptions without any error.
                SqlCeCommand sqlSelectAllCategoriesCommand = new SqlCeCommand(@"SELECT
                    ident,
                    name,
                    description
                FROM tblDocumentType
                ORDER BY name ASC", connection);

                using (SqlCeDataReader sqlReader = sqlSelectAllCategoriesCommand.ExecuteReader())
                {
                    while(sqlReader.Read())
                    {
                        // Rows arrive sorted by name ascending, and that order is kept in the
                        // list. An empty table gives an empty list, not null. How NULL ident, name
                        // or description values are turned into ints and strings is decided inside
                        // LittleHelper's SafeIntGet and SafeStringGet.
                        resultList.Add(new cDocumentType(LittleHelper.SafeIntGet(sqlReader, 0),LittleHelper.SafeStringGet(sqlReader, 1), LittleHelper.SafeStringGet(sqlReader, 2)));
                    }
                }
            }
            return resultList;
        }

        /// <summary>
        /// Returns a list of all document types in the MySQL database.
        /// </summary>
        /// <returns>a list of all the document types in the MySQL database!</returns>
        private static List<cDocumentType> DocumentTypesGetMySQL()
        {
            List<cDocumentType> resultList = new List<cDocumentType>();
            using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();

                // Same SELECT text and ordinal mapping as the local twin. A column added to
                // tblDocumentType has to be added in both places and in the cDocumentType
                // constructor call, or the two engines return different objects.
                MySqlCommand sqlSelectAllCategoriesCommand = new MySqlCommand(@"SELECT
                    ident,
                    name,
                    description
                FROM tblDocumentType
                ORDER BY name ASC", connection);

                using (MySqlDataReader sqlReader = sqlSelectAllCategoriesCommand.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        resultList.Add(new cDocumentType(LittleHelper.SafeIntGet(sqlReader, 0),LittleHelper.SafeStringGet(sqlReader, 1), LittleHelper.SafeStringGet(sqlReader, 2)));
                    }
                }
            }
            return resultList;
        }
        #endregion

        #region Projects
        /// <summary>
        /// Dispatches on UseMySQL like the other entry points, with no arguments to check. Any
        /// exception from opening the connection or running the query reaches the caller unhandled.
        /// </summary>
        public static List<cProject> ProjectsGet()
        {
            if(Properties.Settings.Default.UseMySQL == 1)
            {
                return ProjectsGetMySQL();
            }
            else
            {
                return ProjectsGetLocal();
            }
        }

        /// <summary>
        /// Select all existing projects from the local database.
        /// </summary>
        private static List<cProject> ProjectsGetLocal()
        {
            List<cProject> _projects = new List<cProject>();
            using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                // Projects are ordered by name descending, the reverse of the ascending order used
                // for document types and addresses. A list bound straight from this result
                // therefore shows Z before A.
                using (SqlCeCommand sqlCommand = new SqlCeCommand(@"SELECT
                    ident,
                    name,
                    code,
                    description
                FROM 
                    tblProject
                ORDER BY 
                    name DESC", connection))
                using (SqlCeDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    while(sqlReader.Read())
                    {
                        // Ordinals 0 to 3 map to ident, name, code and description, in the order
                        // of the cProject constructor's parameters.
                        _projects.Add(new cProject(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeStringGet(sqlReader, 1), LittleHelper.SafeStringGet(sqlReader, 2), LittleHelper.SafeStringGet(sqlReader, 3)));
                    }
                }
            }
            return _projects;
        }

        /// <summary>
        /// Select all existing projects from the MySQL database.
        /// </summary>
        private static List<cProject> ProjectsGetMySQL()
        {
            List<cProject> _projects = new List<cProject>();
            using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                using (MySqlCommand sqlCommand = new MySqlCommand(@"SELECT
                    ident,
                    name,
                    code,
                    description
                FROM 
                    tblProject
                ORDER BY 
                    name DESC", connection))
                using (MySqlDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    while(sqlReader.Read())
                    {
                        // Mirror of the local loop. Keep the ordinal-to-argument mapping identical
                        // so both engines build the same cProject values.
                        _projects.Add(new cProject(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeStringGet(sqlReader, 1), LittleHelper.SafeStringGet(sqlReader, 2), LittleHelper.SafeStringGet(sqlReader, 3)));
                    }
                }
            }
            return _projects;
        }

        /// <summary>
        /// Select a specific project which is identified with the unique Ident value.
        /// </summary>
        /// <param name="p_ProjectIdent">The unique id of the project</param>
        public static cProject ProjectObjectGet(int p_ProjectIdent)
        {
            // An ident of 0 or below returns null without opening a connection. Callers can
            // therefore pass an unset or default ident and get the same null they would get for a
            // missing row.
            if(p_ProjectIdent <= 0)
                return null;
            if(Properties.Settings.Default.UseMySQL == 1)
            {
                return ProjectObjectGetMySQL(p_ProjectIdent);
            }
            else
            {
                return ProjectObjectGetLocal(p_ProjectIdent);
            }
        }

        /// <summary>
        /// Select a specific project from the local db which is identified with the unique Ident value.
        /// </summary>
        /// <param name="p_ProjectIdent">The unique id of the project</param>
        private static cProject ProjectObjectGetLocal(int p_ProjectIdent)
        {
            using(SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                SqlCeCommand sqlCommand = new SqlCeCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = @"SELECT
                ident,
                name,
                code,
                description
                FROM 
                tblProject WHERE Ident = @p_ProjectIdent";
                // The ident is bound as a parameter, not formatted into the text. The name in
                // AddWithValue must match the @p_ProjectIdent placeholder exactly, or the engine
                // reports a missing parameter.
                sqlCommand.Parameters.AddWithValue("@p_ProjectIdent", p_ProjectIdent);

                cProject returnObj = null;

                using (SqlCeDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    // The loop overwrites returnObj on each row. No row leaves it null, and if
                    // Ident were ever duplicated, the last row the engine returned would win.
                    while (sqlReader.Read())
                    {
                        returnObj = new cProject(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeStringGet(sqlReader, 1), LittleHelper.SafeStringGet(sqlReader, 2), LittleHelper.SafeStringGet(sqlReader, 3));
                    }
                }
                // Returning inside the using block is fine here: the reader is already closed and
                // the connection is disposed as control leaves the block.
                return returnObj;
            }
        }

        /// <summary>
        /// Select a specific project from the MySQL db which is identified with the unique Ident value.
        /// </summary>
        /// <param name="p_ProjectIdent">The unique id of the project</param>
        private static cProject ProjectObjectGetMySQL(int p_ProjectIdent)
        {
            using(MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                MySqlCommand sqlCommand = new MySqlCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = @"SELECT
                ident,
                name,
                code,
                description
                FROM 
                tblProject WHERE Ident = @p_ProjectIdent";
                // MySqlCommand accepts the same @-prefixed parameter name, so the SQL text and
                // binding match the local twin.
                sqlCommand.Parameters.AddWithValue("@p_ProjectIdent", p_ProjectIdent);

                cProject returnObj = null;

                using (MySqlDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        // Same single-row mapping as the local version: the result is null when
                        // nothing matches, otherwise the last row read.
                        returnObj = new cProject(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeStringGet(sqlReader, 1), LittleHelper.SafeStringGet(sqlReader, 2), LittleHelper.SafeStringGet(sqlReader, 3));
                    }
                }
                return returnObj;
            }
        }
        #endregion

        #region Addresses
        /// <summary>
        /// Select all existing addresses from the db
        /// </summary>
        public static List<cAddress> AddressGet()
        {
            // Returns every address with no filter. Callers that need one address should use
            // AddressObjectGet, which adds the ident guard and the WHERE clause.
            if(Properties.Settings.Default.UseMySQL == 1)
            {
                return AddressGetMySQL();
            }
            else
            {
                return AddressGetLocal();
            }
        }

        /// <summary>
        /// Select all existing addresses from the db
        /// </summary>
        private static List<cAddress> AddressGetLocal()
        {
            List<cAddress> _addresses = new List<cAddress>();
            using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                // Twelve columns, ordinals 0 to 11, feed the cAddress constructor in this exact
                // order. Inserting a column in the middle shifts every later argument, for example
                // putting email text into the fax field.
                using (SqlCeCommand sqlCommand = new SqlCeCommand(@"SELECT
                    ident, 
                    name,
                    street,
                    postCode,
                    location,
                    country,
                    telephone,
                    fax,
                    email,
                    webPage,
                    customerCode,
                    customerPassword
                FROM 
                    tblAddress ORDER BY name ASC", connection))
                using (SqlCeDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        // Every column after ident, including customerCode and customerPassword,
                        // is read as a string through SafeStringGet. Only column 0 is read as an
                        // int.
                        _addresses.Add(new cAddress(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeStringGet(sqlReader, 1), LittleHelper.SafeStringGet(sqlReader, 2), LittleHelper.SafeStringGet(sqlReader, 3), LittleHelper.SafeStringGet(sqlReader, 4), LittleHelper.SafeStringGet(sqlReader, 5), LittleHelper.SafeStringGet(sqlReader, 6), LittleHelper.SafeStringGet(sqlReader, 7), LittleHelper.SafeStringGet(sqlReader, 8), LittleHelper.SafeStringGet(sqlReader, 9), LittleHelper.SafeStringGet(sqlReader, 10), LittleHelper.SafeStringGet(sqlReader, 11)));
                    }
                }
            }
            return _addresses;
        }

        /// <summary>
        /// Select all existing addresses from the db
        /// </summary>
        private static List<cAddress> AddressGetMySQL()
        {
            List<cAddress> _addresses = new List<cAddress>();
            using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                using (MySqlCommand sqlCommand = new MySqlCommand(@"SELECT
                    ident, 
                    name,
                    street,
                    postCode,
                    location,
                    country,
                    telephone,
                    fax,
                    email,
                    webPage,
                    customerCode,
                    customerPassword
                FROM 
                    tblAddress ORDER BY name ASC", connection))
                using (MySqlDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        // Must stay identical to the local mapping. The twelve-argument call is
                        // repeated in all four address readers, so a change to cAddress means
                        // editing each of them.
                        _addresses.Add(new cAddress(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeStringGet(sqlReader, 1), LittleHelper.SafeStringGet(sqlReader, 2), LittleHelper.SafeStringGet(sqlReader, 3), LittleHelper.SafeStringGet(sqlReader, 4), LittleHelper.SafeStringGet(sqlReader, 5), LittleHelper.SafeStringGet(sqlReader, 6), LittleHelper.SafeStringGet(sqlReader, 7), LittleHelper.SafeStringGet(sqlReader, 8), LittleHelper.SafeStringGet(sqlReader, 9), LittleHelper.SafeStringGet(sqlReader, 10), LittleHelper.SafeStringGet(sqlReader, 11)));
                    }
                }
            }
            return _addresses;
        }

        /// <summary>
        /// Select a specific address which is identified with the unique Ident value.
        /// </summary>
        /// <param name="p_AddressIdent">The unique id of the Address</param>
        public static cAddress AddressObjectGet(int p_AddressIdent)
        {
            // The same non-positive guard as for projects: 0 or below returns null before any
            // connection is made.
            if(p_AddressIdent <= 0)
                return null;

            if(Properties.Settings.Default.UseMySQL == 1)
            {
                return AddressObjectGetMySQL(p_AddressIdent);
            }
            else
            {
                return AddressObjectGetLocal(p_AddressIdent);
            }
        }
        /// <summary>
        /// Select a specific address from the local db which is identified with the unique Ident value.
        /// </summary>
        /// <param name="p_AddressIdent">The unique id of the Address</param>
        private static cAddress AddressObjectGetLocal(int p_AddressIdent)
        {
            using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                SqlCeCommand sqlCommand = new SqlCeCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = @"SELECT
                ident, 
                name, 
                street, 
                postCode, 
                location, 
                country, 
                telephone, 
                fax, 
                email, 
                webPage, 
                customerCode,
                customerPassword
                FROM 
                tblAddress WHERE Ident=@p_AddressIdent";
                // The parameter name here matches @p_AddressIdent in the text above. Renaming one
                // without the other breaks the query at run time, not at compile time.
                sqlCommand.Parameters.AddWithValue("@p_AddressIdent", p_AddressIdent);

                cAddress rtnObj = null;

                using (SqlCeDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    // Overwriting in a loop means a missing ident gives null and the final row
                    // read wins. No exception is raised for either case.
                    while (sqlReader.Read())
                    {
                        rtnObj = new cAddress(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeStringGet(sqlReader, 1), LittleHelper.SafeStringGet(sqlReader, 2), LittleHelper.SafeStringGet(sqlReader, 3), LittleHelper.SafeStringGet(sqlReader, 4), LittleHelper.SafeStringGet(sqlReader, 5), LittleHelper.SafeStringGet(sqlReader, 6), LittleHelper.SafeStringGet(sqlReader, 7), LittleHelper.SafeStringGet(sqlReader, 8), LittleHelper.SafeStringGet(sqlReader, 9), LittleHelper.SafeStringGet(sqlReader, 10), LittleHelper.SafeStringGet(sqlReader, 11));
                    }
                }
                return rtnObj;
            }
        }

        /// <summary>
        /// Select a specific address from the MySQL db which is identified with the unique Ident value.
        /// </summary>
        /// <param name="p_AddressIdent">The unique id of the Address</param>
        private static cAddress AddressObjectGetMySQL(int p_AddressIdent)
        {
            using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                MySqlCommand sqlCommand = new MySqlCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = @"SELECT
                ident, 
                name, 
                street, 
                postCode, 
                location, 
                country, 
                telephone, 
                fax, 
                email, 
                webPage, 
                customerCode,
                customerPassword
                FROM 
                tblAddress WHERE Ident = @p_AddressIdent";
                // Same binding on the MySQL side. The spaces around '=' differ from the local text
                // but have no effect on the query.
                sqlCommand.Parameters.AddWithValue("@p_AddressIdent", p_AddressIdent);

                cAddress rtnObj = null;

                using (MySqlDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        rtnObj = new cAddress(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeStringGet(sqlReader, 1), LittleHelper.SafeStringGet(sqlReader, 2), LittleHelper.SafeStringGet(sqlReader, 3), LittleHelper.SafeStringGet(sqlReader, 4), LittleHelper.SafeStringGet(sqlReader, 5), LittleHelper.SafeStringGet(sqlReader, 6), LittleHelper.SafeStringGet(sqlReader, 7), LittleHelper.SafeStringGet(sqlReader, 8), LittleHelper.SafeStringGet(sqlReader, 9), LittleHelper.SafeStringGet(sqlReader, 10), LittleHelper.SafeStringGet(sqlReader, 11));
                    }
                }
                return rtnObj;
            }
        }
        #endregion

        #region Documents
        /// <summary>
        /// Select all documents from a specific address.
        /// </summary>
        /// <param name="addressIdent">Ident of the address</param>
        public static List<cDocument> DocumentsGet(int addressIdent)
        {
            // addressIdent is not checked here, unlike in the single-object getters. A value of 0
            // or below is passed on and simply filters on that value.
            if(Properties.Settings.Default.UseMySQL == 1)
            {
                return DocumentsGetMySQL(addressIdent);
            }
            else
            {
                return DocumentsGetLocal(addressIdent);
            }
        }

        /// <summary>
        /// Select all documents from a specific address.
        /// </summary>
        /// <param name="addressIdent">Ident of the address</param>
        private static List<cDocument> DocumentsGetLocal(int addressIdent)
        {
            List<cDocument> _documents = new List<cDocument>();
            using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                // Documents for one address are returned oldest first by dateCreated. An address
                // with no documents gives an empty list.
                using (SqlCeCommand sqlCommand = new SqlCeCommand(@"SELECT 
                ident, 
                addressIdent, 
                docTypeIdent, 
                title, 
                dateCreated, 
                invoiceAmount, 
                description, 
                path, 
                fileExtension
                from tblDocument WHERE addressIdent=@p_addressIdent order by dateCreated ASC", connection))
                {
                    // The parameter is added after the command is built but before ExecuteReader.
                    // The statement cannot run without it, because @p_addressIdent appears in the
                    // WHERE clause.
                    sqlCommand.Parameters.AddWithValue("@p_addressIdent", addressIdent);
                    using (SqlCeDataReader sqlReader = sqlCommand.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            // Columns 0 to 2 are idents read as ints, 3 is the title, 4 goes
                            // through SafeDateTimeGet, 5 through SafeDecimalGet, and 6 to 8 are
                            // strings. Every cDocument built in this class uses this same
                            // nine-argument order.
                            _documents.Add(new cDocument(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeIntGet(sqlReader, 1), LittleHelper.SafeIntGet(sqlReader, 2), LittleHelper.SafeStringGet(sqlReader, 3), LittleHelper.SafeDateTimeGet(sqlReader, 4), LittleHelper.SafeDecimalGet(sqlReader, 5), LittleHelper.SafeStringGet(sqlReader, 6), LittleHelper.SafeStringGet(sqlReader, 7), LittleHelper.SafeStringGet(sqlReader, 8)));
                        }
                    }
                }
            }
            return _documents;
        }

        /// <summary>
        /// Select all documents from a specific address.
        /// </summary>
        /// <param name="addressIdent">Ident of the address</param>
        private static List<cDocument> DocumentsGetMySQL(int addressIdent)
        {
            List<cDocument> _documents = new List<cDocument>();
            using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                using (MySqlCommand sqlCommand = new MySqlCommand(@"SELECT 
                ident, 
                addressIdent, 
                docTypeIdent, 
                title, 
                dateCreated, 
                invoiceAmount, 
                description, 
                path, 
                fileExtension
                from tblDocument WHERE addressIdent=@p_addressIdent order by dateCreated ASC", connection))
                {
                    sqlCommand.Parameters.AddWithValue("@p_addressIdent", addressIdent);
                    using (MySqlDataReader sqlReader = sqlCommand.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            // MySQL mirror of the mapping above. The invoice amount is read as a
                            // decimal on both engines, so the column type needs to be readable as
                            // decimal by LittleHelper.SafeDecimalGet.
                            _documents.Add(new cDocument(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeIntGet(sqlReader, 1), LittleHelper.SafeIntGet(sqlReader, 2), LittleHelper.SafeStringGet(sqlReader, 3), LittleHelper.SafeDateTimeGet(sqlReader, 4), LittleHelper.SafeDecimalGet(sqlReader, 5), LittleHelper.SafeStringGet(sqlReader, 6), LittleHelper.SafeStringGet(sqlReader, 7), LittleHelper.SafeStringGet(sqlReader, 8)));
                        }
                    }
                }
            }
            return _documents;
        }

        /// <summary>
        /// Select document object from the db 
        /// </summary>
        /// <param name="p_DocumentIdent">Ident of the document</param>
        public static cDocument DocumentObjectGet(int p_DocumentIdent)
        {
            // A non-positive ident returns null at once. Only positive values reach either twin.
            if(p_DocumentIdent <= 0)
                return null;
            if(Properties.Settings.Default.UseMySQL == 1)
            {
                return DocumentObjectGetMySQL(p_DocumentIdent);
            }
            else
            {
                return DocumentObjectGetLocal(p_DocumentIdent);
            }
        }

        /// <summary>
        /// Select document object from local db 
        /// </summary>
        /// <param name="p_DocumentIdent">Ident of the document</param>
        private static cDocument DocumentObjectGetLocal(int p_DocumentIdent)
        {
            using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                SqlCeCommand sqlCommand = new SqlCeCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = @"SELECT 
                ident, 
                addressIdent, 
                docTypeIdent, 
                title, 
                dateCreated, 
                invoiceAmount, 
                description, 
                path, 
                fileExtension
                from tblDocument WHERE Ident=@p_DocumentIdent";
                // Binds the single ident used by the WHERE clause. The cDocumentType or address
                // links are not resolved here; the returned object carries the raw idents from
                // columns 1 and 2.
                sqlCommand.Parameters.AddWithValue("@p_DocumentIdent", p_DocumentIdent);
                cDocument rtnObj = null;
                using (SqlCeDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        // The last matching row wins, and no match leaves rtnObj null.
                        rtnObj = new cDocument(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeIntGet(sqlReader, 1), LittleHelper.SafeIntGet(sqlReader, 2), LittleHelper.SafeStringGet(sqlReader, 3), LittleHelper.SafeDateTimeGet(sqlReader, 4), LittleHelper.SafeDecimalGet(sqlReader, 5), LittleHelper.SafeStringGet(sqlReader, 6), LittleHelper.SafeStringGet(sqlReader, 7), LittleHelper.SafeStringGet(sqlReader, 8));
                    }
                }
                return rtnObj;
            }
        }

        /// <summary>
        /// Select document object from MySQL db
        /// </summary>
        /// <param name="p_DocumentIdent">Ident of the document</param>
        private static cDocument DocumentObjectGetMySQL(int p_DocumentIdent)
        {
            using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                MySqlCommand sqlCommand = new MySqlCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = @"SELECT 
                ident, 
                addressIdent, 
                docTypeIdent, 
                title, 
                dateCreated, 
                invoiceAmount, 
                description, 
                path, 
                fileExtension
                from tblDocument WHERE Ident=@p_DocumentIdent";
                sqlCommand.Parameters.AddWithValue("@p_DocumentIdent", p_DocumentIdent);
                cDocument rtnObj = null;
                using (MySqlDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        rtnObj = new cDocument(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeIntGet(sqlReader, 1), LittleHelper.SafeIntGet(sqlReader, 2), LittleHelper.SafeStringGet(sqlReader, 3), LittleHelper.SafeDateTimeGet(sqlReader, 4), LittleHelper.SafeDecimalGet(sqlReader, 5), LittleHelper.SafeStringGet(sqlReader, 6), LittleHelper.SafeStringGet(sqlReader, 7), LittleHelper.SafeStringGet(sqlReader, 8));
                    }
                }
                return rtnObj;
            }
        }

        /// <summary>
        /// Returns the text which is read by ocr and which belongs to the document which is specified by p_DocumentIdent.
        /// </summary>
        /// <param name="p_DocumentIdent">the unique id of the document</param>
        public static string DocumentTextGet(int p_DocumentIdent)
        {
            // This entry point has no ident guard. Any value, including 0 or a negative one, is
            // sent to the query like any other ident.
            if(Properties.Settings.Default.UseMySQL == 1)
            {
                return DocumentTextGetMySQL(p_DocumentIdent);
            }
            else
            {
                return DocumentTextGetLocal(p_DocumentIdent);
            }
        }

        /// <summary>
        /// Returns the text which is read by ocr and which belongs to the document which is specified by p_DocumentIdent.
        /// </summary>
        /// <param name="p_DocumentIdent">the unique id of the document</param>
        private static string DocumentTextGetLocal(int p_DocumentIdent)
        {
            using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();

                SqlCeCommand sqlCommand = new SqlCeCommand();
                sqlCommand.Connection = connection;
                // TOP 1 is the SQL Server Compact way to cap the result at one row, and the MySQL
                // twin uses LIMIT 1 for the same cap. With no ORDER BY, which of several text rows
                // for a document comes back is left to the engine.
                sqlCommand.CommandText = @"SELECT TOP 1 
                DocumentText FROM tblDocumentText WHERE DocumentIdent = @p_DocumentIdent";
                sqlCommand.Parameters.AddWithValue("@p_DocumentIdent", p_DocumentIdent);

                // ExecuteScalar returns the first column of the first row, null when no row
                // matched, and DBNull.Value when the row exists but DocumentText is NULL. Both
                // empty cases become string.Empty, so callers never receive null.
                object oDocumentText = sqlCommand.ExecuteScalar();
                if(oDocumentText == null)
                    return string.Empty;
                if(oDocumentText == DBNull.Value)
                    return string.Empty;
                // The direct cast assumes DocumentText comes back as a string. A column of another
                // type would throw InvalidCastException here.
                return (string)oDocumentText;
            }
        }

        /// <summary>
        /// Returns the text which is read by ocr and which belongs to the document which is specified by p_DocumentIdent.
        /// </summary>
        /// <param name="p_DocumentIdent">the unique id of the document</param>
        private static string DocumentTextGetMySQL(int p_DocumentIdent)
        {
            using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();

                MySqlCommand sqlCommand = new MySqlCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = @"SELECT 
                DocumentText FROM tblDocumentText WHERE DocumentIdent = @p_DocumentIdent LIMIT 1";
                sqlCommand.Parameters.AddWithValue("@p_DocumentIdent", p_DocumentIdent);

                // Same null and DBNull handling as the local twin, so a document without OCR text
                // yields an empty string on either engine.
                object oDocumentText = sqlCommand.ExecuteScalar();
                if(oDocumentText == null)
                    return string.Empty;
                if(oDocumentText == DBNull.Value)
                    return string.Empty;
                return (string)oDocumentText;
            }
        }

        /// <summary>
        /// Searchs the database for a specifc term searching in document title and description.
        /// </summary>
        /// <param name="p_SearchTerm">the search term</param>
        /// <param name="p_SearchFilter">additional where clauses</param>
        /// <returns>a list of documents which meets the search term</returns>
        public static List<cDocument> SearchV2(string p_SearchTerm, List<string> p_SearchFilter)
        {
            // Combines an optional free-text term with caller-supplied SQL condition strings.
            // Unlike Search, the extra filters arrive already written as SQL and are not built
            // from typed arguments.
            if(Properties.Settings.Default.UseMySQL == 1)
            {
                return SearchV2MySQL(p_SearchTerm, p_SearchFilter);
            }
            else
            {
                return SearchV2Local(p_SearchTerm, p_SearchFilter);
            }
        }

        /// <summary>
        /// Searchs the database for a specifc term searching in document title and description.
        /// </summary>
        /// <param name="p_SearchTerm">the search term</param>
        /// <param name="p_SearchFilter">additional where clauses</param>
        /// <returns>a list of documents which meets the search term</returns>
        private static List<cDocument> SearchV2Local(string p_SearchTerm, List<string> p_SearchFilter)
        {
            List<cDocument> _resultList = new List<cDocument>();
            using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                // The command is created before the connection is opened so that parameters can be
                // added while the WHERE clause is being assembled. The connection is only attached
                // just before execution.
                SqlCeCommand sqlCommandSelect = new SqlCeCommand();

                string whereClause = string.Empty;
                // A null or empty term adds no text condition. With an empty term and an empty
                // filter list, whereClause stays empty and every document is returned.
                if(!string.IsNullOrEmpty(p_SearchTerm))
                {
                    // The one named parameter is referenced three times, across title, description
                    // and the joined OCR text, and is added once. The outer parentheses keep the
                    // three ORs together as a single condition when further conditions are
                    // combined with it.
                    whereClause = LittleHelper.WhereBuilder(whereClause, @"((tblDocument.title like @p_sSearchTerm) OR (tblDocument.description like @p_sSearchTerm) OR (tblDocumentText.DocumentText like @p_sSearchTerm))");
                    // Wildcards on both sides turn LIKE into a contains match: the term tax
                    // becomes %tax% and matches a title such as Property tax notice. A % or _
                    // typed by the user keeps its LIKE meaning.
                    sqlCommandSelect.Parameters.AddWithValue("@p_sSearchTerm", "%" + p_SearchTerm + "%");
                }

                // Each filter string goes to WhereBuilder as SQL text and may refer to
                // tblDocument, tblDocumentToProject or tblDocumentText, since those names are in
                // scope in the query. The list itself must not be null, because foreach over null
                // throws NullReferenceException.
                foreach(string whereClauseString in p_SearchFilter)
                    whereClause = LittleHelper.WhereBuilder(whereClause, whereClauseString);

                connection.Open();
                sqlCommandSelect.Connection = connection;
                // The template has no WHERE keyword of its own. Whatever text whereClause holds is
                // spliced in at {0}, between the joins and ORDER BY, so all filter syntax must
                // come from that string. The left joins keep documents that have no project link
                // or no OCR text. Each joined combination yields its own row, and nothing here
                // merges rows that share a document ident.
                sqlCommandSelect.CommandText = string.Format(@"SELECT 
                                                        tblDocument.ident,
                                                        tblDocument.addressIdent,
                                                        tblDocument.docTypeIdent,
                                                        tblDocument.title,
                                                        tblDocument.dateCreated,
                                                        tblDocument.invoiceAmount,
                                                        tblDocument.description,
                                                        tblDocument.path,
                                                        tblDocument.fileExtension
                                                        from tblDocument
                                                        LEFT OUTER JOIN tblDocumentToProject on tblDocumentToProject.documentIdent = tblDocument.ident
                                                        LEFT OUTER JOIN tblDocumentText on tblDocument.Ident = tblDocumentText.DocumentIdent {0} order by tblDocument.dateCreated ASC", whereClause);
                using (SqlCeDataReader sqlReader = sqlCommandSelect.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        // Same nine-column mapping as the other document readers. Result order is
                        // dateCreated ascending.
                        _resultList.Add(new cDocument(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeIntGet(sqlReader, 1), LittleHelper.SafeIntGet(sqlReader, 2), LittleHelper.SafeStringGet(sqlReader, 3), LittleHelper.SafeDateTimeGet(sqlReader, 4), LittleHelper.SafeDecimalGet(sqlReader, 5), LittleHelper.SafeStringGet(sqlReader, 6), LittleHelper.SafeStringGet(sqlReader, 7), LittleHelper.SafeStringGet(sqlReader, 8)));
                    }
                }
            }
            return _resultList;
        }

        /// <summary>
        /// Searchs the database for a specifc term searching in document title and description.
        /// </summary>
        /// <param name="p_SearchTerm">the search term</param>
        /// <param name="p_SearchFilter">additional where clauses</param>
        /// <returns>a list of documents which meets the search term</returns>
        private static List<cDocument> SearchV2MySQL(string p_SearchTerm, List<string> p_SearchFilter)
        {
            List<cDocument> _resultList = new List<cDocument>();
            using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                MySqlCommand sqlCommandSelect = new MySqlCommand();

                string whereClause = string.Empty;
                if(!string.IsNullOrEmpty(p_SearchTerm))
                {
                    // Both sides are upper-cased so the match does not depend on the column
                    // collation. UPPER on the columns and ToUpper on the term make Invoice match
                    // INVOICE and invoice.
                    whereClause = LittleHelper.WhereBuilder(whereClause, @"(UPPER(tblDocument.title) like @p_sSearchTerm OR UPPER(tblDocument.description) like @p_sSearchTerm OR UPPER(tblDocumentText.DocumentText) like @p_sSearchTerm)");
                    // ToUpper uses the current culture, so with the term Invoice the bound value
                    // becomes %INVOICE%. The SQL text is the same for every term, and only this
                    // parameter value changes.
                    sqlCommandSelect.Parameters.AddWithValue("@p_sSearchTerm", "%" + p_SearchTerm.ToUpper() + "%");
                }

                foreach(string whereClauseString in p_SearchFilter)
                    whereClause = LittleHelper.WhereBuilder(whereClause, whereClauseString);

                connection.Open();
                sqlCommandSelect.Connection = connection;
                // The join to tblDocumentText lists its columns in the opposite order from the
                // local query. The equality means the same thing, so both engines join the same
                // rows.
                sqlCommandSelect.CommandText = string.Format(@"SELECT 
                                                        tblDocument.ident,
                                                        tblDocument.addressIdent,
                                                        tblDocument.docTypeIdent,
                                                        tblDocument.title,
                                                        tblDocument.dateCreated,
                                                        tblDocument.invoiceAmount,
                                                        tblDocument.description,
                                                        tblDocument.path,
                                                        tblDocument.fileExtension
                                                        from tblDocument
                                                        LEFT OUTER JOIN tblDocumentToProject on tblDocumentToProject.documentIdent = tblDocument.ident
                                                        LEFT OUTER JOIN tblDocumentText on tblDocumentText.DocumentIdent = tblDocument.ident {0} order by tblDocument.dateCreated ASC", whereClause);
                using (MySqlDataReader sqlReader = sqlCommandSelect.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        _resultList.Add(new cDocument(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeIntGet(sqlReader, 1), LittleHelper.SafeIntGet(sqlReader, 2), LittleHelper.SafeStringGet(sqlReader, 3), LittleHelper.SafeDateTimeGet(sqlReader, 4), LittleHelper.SafeDecimalGet(sqlReader, 5), LittleHelper.SafeStringGet(sqlReader, 6), LittleHelper.SafeStringGet(sqlReader, 7), LittleHelper.SafeStringGet(sqlReader, 8)));
                    }
                }
            }
            return _resultList;
        }

        /// <summary>
        /// Search Method
        /// </summary>
        public static List<cDocument> Search(string p_searchTerm, DateTime p_dtStart, DateTime p_dtEnd, int p_adrIdent, int p_docTypeIdent, List<int> p_projectIdent)
        {
            // Typed search: every argument is optional, and an unset value means no condition for
            // that field. The rules are zero or negative idents, DateTime.MinValue dates, and a
            // null or empty term or project list.
            if(Properties.Settings.Default.UseMySQL == 1)
            {
                return SearchMySQL(p_searchTerm, p_dtStart, p_dtEnd, p_adrIdent, p_docTypeIdent, p_projectIdent);
            }
            else
            {
                return SearchLocal(p_searchTerm, p_dtStart, p_dtEnd, p_adrIdent, p_docTypeIdent, p_projectIdent);
            }
        }

        /// <summary>
        /// Search Method
        /// </summary>
        private static List<cDocument> SearchLocal(string p_searchTerm, DateTime p_dtStart, DateTime p_dtEnd, int p_adrIdent, int p_docTypeIdent, List<int> p_projectIdent)
        {
            List<cDocument> _resultList = new List<cDocument>();
            using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                // As in SearchV2, the command exists first so each optional filter can add its
                // parameter at the moment it adds its condition. The parameter set then always
                // matches the placeholders in whereClause.
                SqlCeCommand sqlCommandSelect = new SqlCeCommand();

                string whereClause = string.Empty;
                if(!string.IsNullOrEmpty(p_searchTerm))
                {
                    whereClause = LittleHelper.WhereBuilder(whereClause, @"(tblDocument.title like @p_sSearchTerm) OR (tblDocument.description like @p_sSearchTerm) OR (tblDocumentText.DocumentText like @p_sSearchTerm)");
                    // Contains match on the raw term. The local engine's own comparison rules
                    // decide case sensitivity, whereas the MySQL twin upper-cases both sides.
                    sqlCommandSelect.Parameters.AddWithValue("@p_sSearchTerm", "%" + p_searchTerm + "%");
                }

                // The date range is used only when both ends are set. DateTime.MinValue, the
                // default of an unset DateTime, in either argument drops the whole range, not just
                // one bound.
                if(p_dtStart > DateTime.MinValue && p_dtEnd > DateTime.MinValue)
                {
                    // Each end is widened by one day, and .Date below drops the time part. A start
                    // on day 10 and an end on day 20 become BETWEEN day 9 AND day 21, each written
                    // as an eight-digit yyyyMMdd string.
                    p_dtStart = p_dtStart.AddDays(-1);
                    p_dtEnd = p_dtEnd.AddDays(1);

                    // The dates are written into the SQL text as quoted yyyyMMdd literals, not
                    // bound as parameters. BETWEEN includes both ends, so rows on the widened
                    // boundary days also match.
                    whereClause = LittleHelper.WhereBuilder(whereClause, string.Format(@"tblDocument.dateCreated BETWEEN '{0:yyyyMMdd}' AND '{1:yyyyMMdd}'", p_dtStart.Date, p_dtEnd.Date));
                }

                // Address and document-type filters apply only for idents above 0, so passing 0
                // means any address or any type.
                if(p_adrIdent > 0)
                {
                    whereClause = LittleHelper.WhereBuilder(whereClause, @"tblDocument.addressIdent = @p_nAddressIdent");
                    sqlCommandSelect.Parameters.AddWithValue("@p_nAddressIdent", p_adrIdent);
                }

                if(p_docTypeIdent > 0)
                {
                    whereClause = LittleHelper.WhereBuilder(whereClause, @"tblDocument.docTypeIdent = @p_nDocTypeIdent");
                    sqlCommandSelect.Parameters.AddWithValue("@p_nDocTypeIdent", p_docTypeIdent);
                }

                // A null list and an empty list both mean no project filter, so neither reaches
                // the string building below.
                if(p_projectIdent != null)
                {
                    if(p_projectIdent.Count > 0)
                    {
                        // Builds a comma-separated list in the SQL text. The idents 3 and 7 first
                        // give "3, 7, ", and trimming the last two characters leaves "3, 7", which
                        // yields projectIdent IN (3, 7). The values are ints, so only digits and
                        // minus signs can appear.
                        string allProjects = string.Empty;
                        foreach(int ident in p_projectIdent)
                            allProjects += ident.ToString() + ", ";

                        allProjects = allProjects.Substring(0, allProjects.Length - 2);
                        // projectIdent comes from the left-joined link table. A document without
                        // any project link has NULL there and fails the IN test, so it is left out
                        // whenever a project filter is active.
                        whereClause = LittleHelper.WhereBuilder(whereClause, string.Format(@"tblDocumentToProject.projectIdent IN ({0})", allProjects));
                    }
                }

                connection.Open();
                sqlCommandSelect.Connection = connection;
                // Same template and join layout as SearchV2Local. Every condition collected above
                // ends up at {0}, and an empty whereClause runs the query unfiltered.
                sqlCommandSelect.CommandText = string.Format(@"SELECT 
                                                        tblDocument.ident,
                                                        tblDocument.addressIdent,
                                                        tblDocument.docTypeIdent,
                                                        tblDocument.title,
                                                        tblDocument.dateCreated,
                                                        tblDocument.invoiceAmount,
                                                        tblDocument.description,
                                                        tblDocument.path,
                                                        tblDocument.fileExtension
                                                        from tblDocument
                                                        LEFT OUTER JOIN tblDocumentToProject on tblDocumentToProject.documentIdent = tblDocument.ident
                                                        LEFT OUTER JOIN tblDocumentText on tblDocument.Ident = tblDocumentText.DocumentIdent {0} order by tblDocument.dateCreated ASC", whereClause);
                using (SqlCeDataReader sqlReader = sqlCommandSelect.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        _resultList.Add(new cDocument(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeIntGet(sqlReader, 1), LittleHelper.SafeIntGet(sqlReader, 2), LittleHelper.SafeStringGet(sqlReader, 3), LittleHelper.SafeDateTimeGet(sqlReader, 4), LittleHelper.SafeDecimalGet(sqlReader, 5), LittleHelper.SafeStringGet(sqlReader, 6), LittleHelper.SafeStringGet(sqlReader, 7), LittleHelper.SafeStringGet(sqlReader, 8)));
                    }
                }
            }
            return _resultList;
        }

        /// <summary>
        /// Search Method
        /// </summary>
        private static List<cDocument> SearchMySQL(string p_searchTerm, DateTime p_dtStart, DateTime p_dtEnd, int p_adrIdent, int p_docTypeIdent, List<int> p_projectIdent)
        {
            List<cDocument> _resultList = new List<cDocument>();
            using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                MySqlCommand sqlCommandSelect = new MySqlCommand();

                string whereClause = string.Empty;
                if(!string.IsNullOrEmpty(p_searchTerm))
                {
                    whereClause = LittleHelper.WhereBuilder(whereClause, @"(UPPER(tblDocument.title) like @p_sSearchTerm OR UPPER(tblDocument.description) like @p_sSearchTerm OR UPPER(tblDocumentText.DocumentText) like @p_sSearchTerm)");
                    // The MySQL twin upper-cases both the term and the searched columns, so the
                    // bound value for tax is %TAX%.
                    sqlCommandSelect.Parameters.AddWithValue("@p_sSearchTerm", "%" + p_searchTerm.ToUpper() + "%");
                }

                if(p_dtStart > DateTime.MinValue && p_dtEnd > DateTime.MinValue)
                {
                    p_dtStart = p_dtStart.AddDays(-1);
                    p_dtEnd = p_dtEnd.AddDays(1);

                    // Identical date handling to the local twin: one day of widening on each side
                    // and yyyyMMdd literals, which MySQL also reads as dates.
                    whereClause = LittleHelper.WhereBuilder(whereClause, string.Format(@"tblDocument.dateCreated BETWEEN '{0:yyyyMMdd}' AND '{1:yyyyMMdd}'", p_dtStart.Date, p_dtEnd.Date));
                }

                if(p_adrIdent > 0)
                {
                    whereClause = LittleHelper.WhereBuilder(whereClause, @"tblDocument.addressIdent = @p_nAddressIdent");
                    sqlCommandSelect.Parameters.AddWithValue("@p_nAddressIdent", p_adrIdent);
                }

                if(p_docTypeIdent > 0)
                {
                    whereClause = LittleHelper.WhereBuilder(whereClause, @"tblDocument.docTypeIdent = @p_nDocTypeIdent");
                    sqlCommandSelect.Parameters.AddWithValue("@p_nDocTypeIdent", p_docTypeIdent);
                }

                if(p_projectIdent != null)
                {
                    if(p_projectIdent.Count > 0)
                    {
                        string allProjects = string.Empty;
                        foreach(int ident in p_projectIdent)
                            allProjects += ident.ToString() + ", ";

                        // Removes the trailing ", " left by the loop above. The surrounding Count
                        // check guarantees at least one ident, so the string is never shorter than
                        // two characters here.
                        allProjects = allProjects.Substring(0, allProjects.Length - 2);
                        whereClause = LittleHelper.WhereBuilder(whereClause, string.Format(@"tblDocumentToProject.projectIdent IN ({0})", allProjects));
                    }
                }

                connection.Open();
                sqlCommandSelect.Connection = connection;
                // MySQL copy of the search query. Keep the column list and joins in step with
                // SearchLocal so both engines return the same columns in the same order.
                sqlCommandSelect.CommandText = string.Format(@"SELECT 
                                                        tblDocument.ident,
                                                        tblDocument.addressIdent,
                                                        tblDocument.docTypeIdent,
                                                        tblDocument.title,
                                                        tblDocument.dateCreated,
                                                        tblDocument.invoiceAmount,
                                                        tblDocument.description,
                                                        tblDocument.path,
                                                        tblDocument.fileExtension
                                                        from tblDocument
                                                        LEFT OUTER JOIN tblDocumentToProject on tblDocumentToProject.documentIdent = tblDocument.ident
                                                        LEFT OUTER JOIN tblDocumentText on tblDocumentText.DocumentIdent = tblDocument.ident {0} order by tblDocument.dateCreated ASC", whereClause);
                using (MySqlDataReader sqlReader = sqlCommandSelect.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        _resultList.Add(new cDocument(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeIntGet(sqlReader, 1), LittleHelper.SafeIntGet(sqlReader, 2), LittleHelper.SafeStringGet(sqlReader, 3), LittleHelper.SafeDateTimeGet(sqlReader, 4), LittleHelper.SafeDecimalGet(sqlReader, 5), LittleHelper.SafeStringGet(sqlReader, 6), LittleHelper.SafeStringGet(sqlReader, 7), LittleHelper.SafeStringGet(sqlReader, 8)));
                    }
                }
            }
            return _resultList;
        }
        #endregion

        #region Check DB
        /// <summary>
        /// Test the db connection, if the connection could be opend success is true, otherwise, false.
        /// </summary>
        /// <returns>true if connection succeed, false if not.</returns>
        public static bool CheckDBConnection()
        {
            // Returns a bool instead of throwing. This is one of the few entry points where
            // connection errors are caught inside this class.
            if(Properties.Settings.Default.UseMySQL == 1)
            {
                return CheckDbConnectionMySQL();
            }
            else
            {
                return CheckDbConnectionLocal();
            }
        }

        /// <summary>
        /// Test the db connection, if the connection could be opend success is true, otherwise, false.
        /// </summary>
        /// <returns>true if connection succeed, false if not.</returns>
        private static bool CheckDbConnectionLocal()
        {
            try
            {
                // On the local path, DBCheckAndCreate runs before the open and its bool result is
                // not looked at. Only an exception from it or from Open turns the result into
                // false.
                LittleHelper.DBCheckAndCreate();
                using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
                {
                    // The connection is opened and disposed straight away. True means only that an
                    // open succeeded at that moment, not that any table exists.
                    connection.Open();
                }
                return true;
            }
            catch
            {
                // Every exception type, such as a bad connection string, a missing file or a
                // locked database, becomes false, and the exception detail is dropped.
                return false;
            }
        }

        /// <summary>
        /// Test the db connection, if the connection could be opend success is true, otherwise, false.
        /// </summary>
        /// <returns>true if connection succeed, false if not.</returns>
        private static bool CheckDbConnectionMySQL()
        {
            try
            {
                // No create step on the MySQL path: the server and database have to exist already,
                // and this just tries to open a connection.
                using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
                {
                    connection.Open();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region DB Version
        /// <summary>
        /// Returns the schema version as an int built from the Release text in tblDBVersion. Each
        /// twin also returns fixed values when the table is empty or reading fails.
        /// </summary>
        public static int GetDBVersion()
        {
            if(Properties.Settings.Default.UseMySQL == 1)
            {
                return GetDBVersionMySQL();
            }
            else
            {
                return GetDBVersionLocal();
            }
        }

        /// <summary>
        /// Check the version number of the db.
        /// </summary>
        private static int GetDBVersionMySQL()
        {
            try
            {
                int returnVersion = 0;
                using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
                {
                    connection.Open();
                    // Release is quoted with backticks for MySQL, while the local twin uses square
                    // brackets, which is each engine's own identifier quoting.
                    MySqlCommand sqlCommand = new MySqlCommand("SELECT `Release` FROM tblDBVersion", connection);
                    string versionDB = string.Empty;
                    using (MySqlDataReader sqlReader = sqlCommand.ExecuteReader())
                    {
                        // Every row is read and versionDB is overwritten each time, so with
                        // several rows in tblDBVersion the last one the engine returns decides the
                        // version.
                        while (sqlReader.Read())
                        {
                            versionDB = LittleHelper.SafeStringGet(sqlReader, 0);
                        }
                    }

                    if(!string.IsNullOrEmpty(versionDB))
                    {
                        // Dots are removed before parsing, so the Release text 2.1.0 becomes 210
                        // and 1.5 becomes 15. Text that still is not a number after removing dots
                        // makes int.Parse throw, which the catch below turns into 200.
                        returnVersion = int.Parse(versionDB.Replace(".", string.Empty));
                    }
                    else
                        returnVersion = 200;
                }
                return returnVersion;
            }
            catch
            {
                // Any failure returns 200, such as a missing table, an unreachable server or an
                // unparsable Release. That is the same value an empty table gives, so callers
                // cannot tell these cases apart.
                return 200;
            }
        }

        /// <summary>
        /// Check the version number of the db.
        /// </summary>
        private static int GetDBVersionLocal()
        {
            try
            {
                // When DBCheckAndCreate reports false, the method returns 0 before any query runs.
                // The MySQL twin has no such step and cannot take this path.
                if(!LittleHelper.DBCheckAndCreate())
                    return 0;

                int returnVersion = 0;
                using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
                {
                    connection.Open();
                    // Same read-last-row and strip-dots logic as the MySQL twin, with
                    // square-bracket quoting for the local engine.
                    SqlCeCommand sqlCommand = new SqlCeCommand("SELECT [Release] FROM tblDBVersion", connection);
                    string versionDB = string.Empty;
                    using (SqlCeDataReader sqlReader = sqlCommand.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            versionDB = LittleHelper.SafeStringGet(sqlReader, 0);
                        }
                    }

                    if(!string.IsNullOrEmpty(versionDB))
                    {
                        returnVersion = int.Parse(versionDB.Replace(".", string.Empty));
                    }
                    else
                        returnVersion = 200;
                }
                return returnVersion;
            }
            catch
            {
                // Exceptions from DBCheckAndCreate, Open, the reader or int.Parse all end here and
                // give 200.
                return 200;
            }
        }
        #endregion

        #region Update Script
        /// <summary>
        /// Returns true or throws: neither twin has a path that returns false. A caller that checks
        /// only the bool must also handle exceptions from a failing statement.
        /// </summary>
        public static bool RunUpdateScript(string p_Script)
        {
            if(Properties.Settings.Default.UseMySQL == 1)
            {
                return RunUpdateScriptMySQL(p_Script);
            }
            else
            {
                return RunUpdateScriptLocal(p_Script);
            }
        }

        /// <summary>
        /// Run the db update script
        /// </summary>
        /// <param name="p_Script"></param>
        private static bool RunUpdateScriptLocal(string p_Script)
        {
            using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                SqlCeCommand sqlCommand = new SqlCeCommand();
                sqlCommand.Connection = connection;
                // SQL Server Compact runs one statement per command, so the script is split on ';'
                // and each piece is executed in turn on the same command. Blank pieces, such as
                // the line break after a trailing semicolon, are skipped. The first statement that
                // fails throws out of this method. Statements that ran before it stay applied, because
                // no transaction is used.
                foreach(string scriptLine in p_Script.Split(';'))
                {
                    if(!string.IsNullOrWhiteSpace(scriptLine))
                    {
                        sqlCommand.CommandText = scriptLine;
                        sqlCommand.ExecuteNonQuery();
                    }
                }
            }
            // Reached only after every non-blank piece ran without throwing.
            return true;
        }

        /// <summary>
        /// Run the db update script
        /// </summary>
        /// <param name="p_Script"></param>
        private static bool RunUpdateScriptMySQL(string p_Script)
        {
            using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                MySqlCommand sqlCommand = new MySqlCommand();
                sqlCommand.Connection = connection;
                // The MySQL twin does not split on ';'. The whole script is sent as one command
                // text, so a multi-statement script relies on the connector running several
                // statements in one command. One failing statement throws out of ExecuteNonQuery.
                sqlCommand.CommandText = p_Script;
                sqlCommand.ExecuteNonQuery();
            }
            return true;
        }
        #endregion

        #region Contracts
        /// <summary>
        /// Loads every contract with no filter. ContractGetByDocument is the filtered variant for a
        /// single document.
        /// </summary>
        public static List<cContract> ContractGet()
        {
            if(Properties.Settings.Default.UseMySQL == 1)
            {
                return ContractGetMySQL();
            }
            else
            {
                return ContractGetLocal();
            }
        }

        /// <summary>
        /// Contracts are returned ordered by SigningDate ascending. An empty table gives an empty
        /// list.
        /// </summary>
        private static List<cContract> ContractGetLocal()
        {
            List<cContract> _contracts = new List<cContract>();
            using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                SqlCeCommand sqlCommand = new SqlCeCommand();
                sqlCommand.Connection = connection;
                // Ordinals 0 to 4 are idents read as ints, 5 is the title, 6 is SigningDate and 7
                // is Duration as an int. The order must match the cContract constructor call
                // below.
                sqlCommand.CommandText = @"SELECT Ident, 
                                                  ReminderIdent, 
                                                  AddressIdent, 
                                                  ProjectIdent, 
                                                  DocumentIdent, 
                                                  Title, 
                                                  SigningDate, 
                                                  Duration FROM tblContract ORDER BY SigningDate ASC";
                using (SqlCeDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        // SigningDate goes through SafeNullableDateTimeGet, unlike the
                        // non-nullable SafeDateTimeGet used for document and reminder dates.
                        // cContract's date parameter is therefore of a nullable date type.
                        _contracts.Add(new cContract(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeIntGet(sqlReader, 1), LittleHelper.SafeIntGet(sqlReader, 2), LittleHelper.SafeIntGet(sqlReader, 3), LittleHelper.SafeIntGet(sqlReader, 4), LittleHelper.SafeStringGet(sqlReader, 5), LittleHelper.SafeNullableDateTimeGet(sqlReader, 6), LittleHelper.SafeIntGet(sqlReader, 7)));
                    }
                }
            }
            return _contracts;
        }

        private static List<cContract> ContractGetMySQL()
        {
            List<cContract> _contracts = new List<cContract>();
            using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                MySqlCommand sqlCommand = new MySqlCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = @"SELECT Ident, 
                                                  ReminderIdent, 
                                                  AddressIdent, 
                                                  ProjectIdent, 
                                                  DocumentIdent, 
                                                  Title, 
                                                  SigningDate, 
                                                  Duration FROM tblContract ORDER BY SigningDate ASC";
                using (MySqlDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        // Must stay in step with the local mapping, including the nullable date
                        // reader at ordinal 6.
                        _contracts.Add(new cContract(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeIntGet(sqlReader, 1), LittleHelper.SafeIntGet(sqlReader, 2), LittleHelper.SafeIntGet(sqlReader, 3), LittleHelper.SafeIntGet(sqlReader, 4), LittleHelper.SafeStringGet(sqlReader, 5), LittleHelper.SafeNullableDateTimeGet(sqlReader, 6), LittleHelper.SafeIntGet(sqlReader, 7)));
                    }
                }
            }
            return _contracts;
        }

        internal static cContract ContractGetByDocument(int p_DocumentIdent)
        {
            // Internal, with the usual guard: an ident of 0 or below returns null without a query.
            if(p_DocumentIdent <= 0)
                return null;
            if(Properties.Settings.Default.UseMySQL == 1)
            {
                return ContractGetByDocumentMySQL(p_DocumentIdent);
            }
            else
            {
                return ContractGetByDocumentLocal(p_DocumentIdent);
            }
        }

        private static cContract ContractGetByDocumentLocal(int p_DocumentIdent)
        {
            cContract obj = null;
            using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                SqlCeCommand sqlCommand = new SqlCeCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = @"SELECT Ident, 
                                                  ReminderIdent, 
                                                  AddressIdent, 
                                                  ProjectIdent, 
                                                  DocumentIdent, 
                                                  Title, 
                                                  SigningDate, 
                                                  Duration FROM tblContract WHERE DocumentIdent = @p_DocumentIdent ORDER BY SigningDate ASC";
                // The document ident is bound as a parameter. Apart from this filter the query
                // matches ContractGetLocal.
                sqlCommand.Parameters.AddWithValue("@p_DocumentIdent", p_DocumentIdent);
                using (SqlCeDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    // The loop overwrites obj on each row, and the rows come in SigningDate
                    // ascending order. When several contracts point to the same document, the one
                    // read last, which has the latest signing date, is returned.
                    while (sqlReader.Read())
                    {
                        obj = new cContract(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeIntGet(sqlReader, 1), LittleHelper.SafeIntGet(sqlReader, 2), LittleHelper.SafeIntGet(sqlReader, 3), LittleHelper.SafeIntGet(sqlReader, 4), LittleHelper.SafeStringGet(sqlReader, 5), LittleHelper.SafeNullableDateTimeGet(sqlReader, 6), LittleHelper.SafeIntGet(sqlReader, 7));
                    }
                }
            }
            return obj;
        }

        private static cContract ContractGetByDocumentMySQL(int p_DocumentIdent)
        {
            cContract obj = null;
            using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                MySqlCommand sqlCommand = new MySqlCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = @"SELECT Ident, 
                                                  ReminderIdent, 
                                                  AddressIdent, 
                                                  ProjectIdent, 
                                                  DocumentIdent, 
                                                  Title, 
                                                  SigningDate, 
                                                  Duration FROM tblContract WHERE DocumentIdent = @p_DocumentIdent ORDER BY SigningDate ASC";
                sqlCommand.Parameters.AddWithValue("@p_DocumentIdent", p_DocumentIdent);
                using (MySqlDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        // Same last-row-wins selection on MySQL, ordered by SigningDate ascending.
                        obj = new cContract(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeIntGet(sqlReader, 1), LittleHelper.SafeIntGet(sqlReader, 2), LittleHelper.SafeIntGet(sqlReader, 3), LittleHelper.SafeIntGet(sqlReader, 4), LittleHelper.SafeStringGet(sqlReader, 5), LittleHelper.SafeNullableDateTimeGet(sqlReader, 6), LittleHelper.SafeIntGet(sqlReader, 7));
                    }
                }
            }
            return obj;
        }
        #endregion

        #region Reminders
        /// <summary>
        /// The parameterless overload passes false, so it returns done and open reminders alike.
        /// </summary>
        public async static Task<List<cReminder>> ReminderGet()
        {
            return await ReminderGet(false);
        }
        /// <summary>
        /// The setting is read on the calling thread. The query then runs on a thread-pool thread
        /// through Task.Run, and any database exception surfaces when the returned task is awaited.
        /// </summary>
        public async static Task<List<cReminder>> ReminderGet(bool p_OnlyActive)
        {
            if(Properties.Settings.Default.UseMySQL == 1)
            {
                return await Task.Run(() => ReminderGetMySQL(p_OnlyActive));
            }
            else
            {
                return await Task.Run(() => ReminderGetLocal(p_OnlyActive));
            }
        }

        private static List<cReminder> ReminderGetLocal(bool b_OnlyActive)
        {
            List<cReminder> _reminders = new List<cReminder>();
            using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                SqlCeCommand sqlCommand = new SqlCeCommand();
                sqlCommand.Connection = connection;
                // Only the constant text WHERE IsDone=0 or an empty string is placed at {0}, so no
                // caller value enters the SQL. Reminders are always sorted by ReminderDate
                // ascending.
                sqlCommand.CommandText = string.Format(@"SELECT Ident, 
                                                  AddressIdent, 
                                                  ProjectIdent, 
                                                  DocumentIdent, 
                                                  Title, 
                                                  Description, 
                                                  IsDone, 
                                                  ReminderDate FROM tblReminder {0} ORDER BY ReminderDate ASC", b_OnlyActive ? @"WHERE IsDone=0" : string.Empty);
                using (SqlCeDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        // IsDone is read as an int at ordinal 6 and ReminderDate through the
                        // non-nullable SafeDateTimeGet at ordinal 7. The same eight-argument order
                        // is used by every cReminder construction in the class.
                        _reminders.Add(new cReminder(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeIntGet(sqlReader, 1), LittleHelper.SafeIntGet(sqlReader, 2), LittleHelper.SafeIntGet(sqlReader, 3), LittleHelper.SafeStringGet(sqlReader, 4), LittleHelper.SafeStringGet(sqlReader, 5), LittleHelper.SafeIntGet(sqlReader, 6), LittleHelper.SafeDateTimeGet(sqlReader, 7)));
                    }
                }
            }
            return _reminders;
        }

        private static List<cReminder> ReminderGetMySQL(bool b_OnlyActive)
        {
            List<cReminder> _reminders = new List<cReminder>();
            using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                MySqlCommand sqlCommand = new MySqlCommand();
                sqlCommand.Connection = connection;
                // MySQL copy of the reminder query, with the same optional IsDone=0 filter text.
                sqlCommand.CommandText = string.Format(@"SELECT 
                                                  Ident, 
                                                  AddressIdent, 
                                                  ProjectIdent, 
                                                  DocumentIdent, 
                                                  Title, 
                                                  Description, 
                                                  IsDone, 
                                                  ReminderDate FROM tblReminder {0} ORDER BY ReminderDate ASC", b_OnlyActive ? @"WHERE IsDone=0" : string.Empty);
                using (MySqlDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        _reminders.Add(new cReminder(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeIntGet(sqlReader, 1), LittleHelper.SafeIntGet(sqlReader, 2), LittleHelper.SafeIntGet(sqlReader, 3), LittleHelper.SafeStringGet(sqlReader, 4), LittleHelper.SafeStringGet(sqlReader, 5), LittleHelper.SafeIntGet(sqlReader, 6), LittleHelper.SafeDateTimeGet(sqlReader, 7)));
                    }
                }
            }
            return _reminders;
        }

        /// <summary>
        /// The reminder of a document. Values of 0 or less return null without querying the
        /// database.
        /// </summary>
        internal static cReminder ReminderGetByDocument(int p_DocumentIdent)
        {
            if(p_DocumentIdent <= 0)
                return null;
            if(Properties.Settings.Default.UseMySQL == 1)
            {
                return ReminderGetByDocumentMySQL(p_DocumentIdent);
            }
            else
            {
                return ReminderGetByDocumentLocal(p_DocumentIdent);
            }
        }

        private static cReminder ReminderGetByDocumentLocal(int p_DocumentIdent)
        {
            cReminder obj = null;
            using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                SqlCeCommand sqlCommand = new SqlCeCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = @"SELECT Ident, 
                                                  AddressIdent, 
                                                  ProjectIdent, 
                                                  DocumentIdent, 
                                                  Title, 
                                                  Description, 
                                                  IsDone, 
                                                  ReminderDate FROM tblReminder WHERE DocumentIdent = @p_DocumentIdent ORDER BY ReminderDate ASC";
                // Binds the document ident. The ORDER BY combines with the overwriting loop below
                // to decide which reminder is returned.
                sqlCommand.Parameters.AddWithValue("@p_DocumentIdent", p_DocumentIdent);
                using (SqlCeDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    // When several reminders exist for one document, the one with the latest
                    // ReminderDate is read last and returned. With none, the result is null.
                    while (sqlReader.Read())
                    {
                        obj = new cReminder(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeIntGet(sqlReader, 1), LittleHelper.SafeIntGet(sqlReader, 2), LittleHelper.SafeIntGet(sqlReader, 3), LittleHelper.SafeStringGet(sqlReader, 4), LittleHelper.SafeStringGet(sqlReader, 5), LittleHelper.SafeIntGet(sqlReader, 6), LittleHelper.SafeDateTimeGet(sqlReader, 7));
                    }
                }
            }
            return obj;
        }

        private static cReminder ReminderGetByDocumentMySQL(int p_DocumentIdent)
        {
            cReminder obj = null;
            using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                MySqlCommand sqlCommand = new MySqlCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = @"SELECT Ident, 
                                                  AddressIdent, 
                                                  ProjectIdent, 
                                                  DocumentIdent, 
                                                  Title, 
                                                  Description, 
                                                  IsDone, 
                                                  ReminderDate FROM tblReminder WHERE DocumentIdent = @p_DocumentIdent ORDER BY ReminderDate ASC";
                sqlCommand.Parameters.AddWithValue("@p_DocumentIdent", p_DocumentIdent);
                using (MySqlDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        // Same latest-date-wins selection on MySQL.
                        obj = new cReminder(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeIntGet(sqlReader, 1), LittleHelper.SafeIntGet(sqlReader, 2), LittleHelper.SafeIntGet(sqlReader, 3), LittleHelper.SafeStringGet(sqlReader, 4), LittleHelper.SafeStringGet(sqlReader, 5), LittleHelper.SafeIntGet(sqlReader, 6), LittleHelper.SafeDateTimeGet(sqlReader, 7));
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// Select a reminder object from the db
        /// </summary>
        /// <param name="p_ReminderIdent">the unique reminder id</param>
        public static cReminder ReminderObjectGet(int p_ReminderIdent)
        {
            // Non-positive idents return null without a query, as in the other single-object
            // getters.
            if(p_ReminderIdent <= 0)
                return null;
            if(Properties.Settings.Default.UseMySQL == 1)
            {
                return ReminderObjectGetMySQL(p_ReminderIdent);
            }
            else
            {
                return ReminderObjectGetLocal(p_ReminderIdent);
            }
        }

        /// <summary>
        /// Select a reminder object from the db
        /// </summary>
        /// <param name="p_ReminderIdent">the unique reminder id</param>
        private static cReminder ReminderObjectGetLocal(int p_ReminderIdent)
        {
            using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                SqlCeCommand sqlCommand = new SqlCeCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = @"SELECT 
                                                  Ident, 
                                                  AddressIdent, 
                                                  ProjectIdent, 
                                                  DocumentIdent, 
                                                  Title, 
                                                  Description, 
                                                  IsDone, 
                                                  ReminderDate 
                                            FROM 
                                                  tblReminder 
                                            WHERE 
                                                  Ident = @p_ReminderIdent";
                // Binds the reminder ident for the Ident = @p_ReminderIdent filter. The select
                // list matches the other reminder queries column for column.
                sqlCommand.Parameters.AddWithValue("@p_ReminderIdent", p_ReminderIdent);

                cReminder returnObj = null;
                using (SqlCeDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        // The result is null when the ident is missing, otherwise the last
                        // matching row.
                        returnObj = new cReminder(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeIntGet(sqlReader, 1), LittleHelper.SafeIntGet(sqlReader, 2), LittleHelper.SafeIntGet(sqlReader, 3), LittleHelper.SafeStringGet(sqlReader, 4), LittleHelper.SafeStringGet(sqlReader, 5), LittleHelper.SafeIntGet(sqlReader, 6), LittleHelper.SafeDateTimeGet(sqlReader, 7));
                    }
                }
                return returnObj;
            }
        }

        /// <summary>
        /// Select a reminder object from the db
        /// </summary>
        /// <param name="p_ReminderIdent">the unique reminder id</param>
        private static cReminder ReminderObjectGetMySQL(int p_ReminderIdent)
        {
            using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                MySqlCommand sqlCommand = new MySqlCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = @"SELECT 
                                                  Ident, 
                                                  AddressIdent, 
                                                  ProjectIdent, 
                                                  DocumentIdent, 
                                                  Title, 
                                                  Description, 
                                                  IsDone, 
                                                  ReminderDate 
                                            FROM 
                                                  tblReminder 
                                            WHERE 
                                                  Ident = @p_ReminderIdent";
                sqlCommand.Parameters.AddWithValue("@p_ReminderIdent", p_ReminderIdent);

                cReminder returnObj = null;
                using (MySqlDataReader sqlReader = sqlCommand.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        returnObj = new cReminder(LittleHelper.SafeIntGet(sqlReader, 0), LittleHelper.SafeIntGet(sqlReader, 1), LittleHelper.SafeIntGet(sqlReader, 2), LittleHelper.SafeIntGet(sqlReader, 3), LittleHelper.SafeStringGet(sqlReader, 4), LittleHelper.SafeStringGet(sqlReader, 5), LittleHelper.SafeIntGet(sqlReader, 6), LittleHelper.SafeDateTimeGet(sqlReader, 7));
                    }
                }
                return returnObj;
            }
        }
        #endregion

        #region Count
        /// <summary>
        /// Not async: it returns a task that is already started. The setting is checked when this
        /// is called, and the count query runs on a thread-pool thread. Errors appear when the task
        /// is awaited or its Result is read.
        /// </summary>
        public static Task<int> AddressCountGet()
        {
            if(Properties.Settings.Default.UseMySQL == 1)
                return Task.Run(() => AddressCountGetMySQL());
            else
                return Task.Run(() => AddressCountGetLocal());
        }

        private static int AddressCountGetLocal()
        {
            using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                SqlCeCommand sqlCommand = new SqlCeCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = "SELECT COUNT(*) FROM tblAddress";
                var scalar = sqlCommand.ExecuteScalar();
                // COUNT(*) yields exactly one row, so an empty table already gives 0 from the
                // query. This null check only covers ExecuteScalar returning null.
                if(scalar == null)
                    return 0;
                return (int)scalar;
            }
        }

        private static int AddressCountGetMySQL()
        {
            using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                MySqlCommand sqlCommand = new MySqlCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = "SELECT COUNT(*) FROM tblAddress";
                var scalar = sqlCommand.ExecuteScalar();
                if(scalar == null)
                    return 0;
                // Convert.ToInt32 accepts the wider integer type MySQL returns for COUNT(*). A
                // count above int.MaxValue would throw OverflowException.
                return Convert.ToInt32(scalar);
            }
        }
        /// <summary>
        /// Counts every row in tblProject. Scheduling and error behaviour are the same as in
        /// AddressCountGet.
        /// </summary>
        public static Task<int> ProjectCountGet()
        {
            if(Properties.Settings.Default.UseMySQL == 1)
                return Task.Run(() => ProjectCountGetMySQL());
            else
                return Task.Run(() => ProjectCountGetLocal());
        }

        private static int ProjectCountGetLocal()
        {
            using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                SqlCeCommand sqlCommand = new SqlCeCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = "SELECT COUNT(*) FROM tblProject";
                var scalar = sqlCommand.ExecuteScalar();
                if(scalar == null)
                    return 0;
                // Convert.ToInt32 takes whatever numeric type the local engine returns for the
                // count and yields an int.
                return Convert.ToInt32(scalar);
            }
        }

        private static int ProjectCountGetMySQL()
        {
            using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                MySqlCommand sqlCommand = new MySqlCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = "SELECT COUNT(*) FROM tblProject";
                var scalar = sqlCommand.ExecuteScalar();
                if(scalar == null)
                    return 0;
                return Convert.ToInt32(scalar);
            }
        }
        /// <summary>
        /// Counts tblDocumentType, the table DocumentTypesGet lists, so the count matches that
        /// list's length when no rows change between the two calls.
        /// </summary>
        public static Task<int> DocTypeCountGet()
        {
            if(Properties.Settings.Default.UseMySQL == 1)
                return Task.Run(() => DocTypeCountGetMySQL());
            else
                return Task.Run(() => DocTypeCountGetLocal());
        }

        private static int DocTypeCountGetLocal()
        {
            using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                SqlCeCommand sqlCommand = new SqlCeCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = "SELECT COUNT(*) FROM tblDocumentType";
                var scalar = sqlCommand.ExecuteScalar();
                if(scalar == null)
                    return 0;
                return Convert.ToInt32(scalar);
            }
        }

        private static int DocTypeCountGetMySQL()
        {
            using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                MySqlCommand sqlCommand = new MySqlCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = "SELECT COUNT(*) FROM tblDocumentType";
                var scalar = sqlCommand.ExecuteScalar();
                if(scalar == null)
                    return 0;
                return Convert.ToInt32(scalar);
            }
        }
        /// <summary>
        /// Counts every document in tblDocument regardless of address or project, unlike
        /// DocumentsGet, which filters by address.
        /// </summary>
        public static Task<int> DocumentCountGet()
        {
            if(Properties.Settings.Default.UseMySQL == 1)
                return Task.Run(() => DocumentCountGetMySQL());
            else
                return Task.Run(() => DocumentCountGetLocal());
        }

        private static int DocumentCountGetLocal()
        {
            using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                SqlCeCommand sqlCommand = new SqlCeCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = "SELECT COUNT(*) FROM tblDocument";
                var scalar = sqlCommand.ExecuteScalar();
                if(scalar == null)
                    return 0;
                return Convert.ToInt32(scalar);
            }
        }

        private static int DocumentCountGetMySQL()
        {
            using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                MySqlCommand sqlCommand = new MySqlCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = "SELECT COUNT(*) FROM tblDocument";
                var scalar = sqlCommand.ExecuteScalar();
                if(scalar == null)
                    return 0;
                return Convert.ToInt32(scalar);
            }
        }
        /// <summary>
        /// Counts all contracts, with or without a SigningDate.
        /// </summary>
        public static Task<int> ContractCountGet()
        {
            if(Properties.Settings.Default.UseMySQL == 1)
                return Task.Run(() => ContractCountGetMySQL());
            else
                return Task.Run(() => ContractCountGetLocal());
        }

        private static int ContractCountGetLocal()
        {
            using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                SqlCeCommand sqlCommand = new SqlCeCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = "SELECT COUNT(*) FROM tblContract";
                var scalar = sqlCommand.ExecuteScalar();
                if(scalar == null)
                    return 0;
                return Convert.ToInt32(scalar);
            }
        }

        private static int ContractCountGetMySQL()
        {
            using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                MySqlCommand sqlCommand = new MySqlCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = "SELECT COUNT(*) FROM tblContract";
                var scalar = sqlCommand.ExecuteScalar();
                if(scalar == null)
                    return 0;
                return Convert.ToInt32(scalar);
            }
        }
        /// <summary>
        /// Counts done and open reminders alike. No IsDone filter is applied, unlike
        /// ReminderGet(true), so the two numbers can differ.
        /// </summary>
        public static Task<int> ReminderCountGet()
        {
            if(Properties.Settings.Default.UseMySQL == 1)
                return Task.Run(() => ReminderCountGetMySQL());
            else
                return Task.Run(() => ReminderCountGetLocal());
        }

        private static int ReminderCountGetLocal()
        {
            using (SqlCeConnection connection = new SqlCeConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                SqlCeCommand sqlCommand = new SqlCeCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = "SELECT COUNT(*) FROM tblReminder";
                var scalar = sqlCommand.ExecuteScalar();
                if(scalar == null)
                    return 0;
                return Convert.ToInt32(scalar);
            }
        }

        private static int ReminderCountGetMySQL()
        {
            using (MySqlConnection connection = new MySqlConnection(LittleHelper.ConnectionStringGet()))
            {
                connection.Open();
                MySqlCommand sqlCommand = new MySqlCommand();
                sqlCommand.Connection = connection;
                sqlCommand.CommandText = "SELECT COUNT(*) FROM tblReminder";
                var scalar = sqlCommand.ExecuteScalar();
                if(scalar == null)
                    return 0;
                // Same Int64-to-int conversion as the other MySQL counters. The task returned by
                // ReminderCountGet carries this value.
                return Convert.ToInt32(scalar);
            }
        }
        #endregion
    }
}
