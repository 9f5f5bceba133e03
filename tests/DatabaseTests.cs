/*
 * Runs the program's data layer against a freshly seeded database: the address, project and
 * document-type lists, document saving with its archive files, search, counts, the schema version
 * and update script, contracts with their reminders, reminders, and the main window's address
 * grid. The class is abstract, and xUnit runs its tests through the two subclasses at the end, so
 * every test runs once on the local database and once on MySQL. Each test gets its own
 * TestDatabase, seeded in the constructor and disposed afterwards, so it sees only the seed rows
 * plus what it creates itself. NewDocument is the shared way to create documents: it writes a file
 * into the import folder and saves a cDocument that points at it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using sdmsV2;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The database jobs of DataProvider, cDocument, cContract and cReminder, run once on the
    /// local database and once on MariaDB by the two classes below.
    /// </summary>
    public abstract class DatabaseTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets its own database. The
        /// DataProvider calls take no connection, so they act on whatever database the program is
        /// currently set to.
        /// </summary>
        protected readonly TestDatabase Db;

        /// <summary>
        /// p_UseMySql selects the back end. Seed provides two addresses, two projects and two
        /// document types, which the expected lists and counts below rely on.
        /// </summary>
        protected DatabaseTests(bool p_UseMySql)
        {
            Db = new TestDatabase(p_UseMySql);
            Db.Seed();
        }

        /// <summary>
        /// xUnit calls this after each test, so the next test starts again from a newly seeded
        /// database.
        /// </summary>
        public void Dispose()
        {
            Db.Dispose();
        }

        /// <summary>
        /// Makes a file in the import folder whose content is the title, fills the document and
        /// saves it; Save files it into the archive, so the caller gets back a document with its
        /// Ident and FilePath set. Because the content is the title, later tests can read a moved
        /// file back and tell which document it came from.
        /// </summary>
        private cDocument NewDocument(string p_Title, int p_AddressIdent, int p_DocTypeIdent, DateTime p_Date, string p_Text)
        {
            cDocument document = new cDocument(Db.NewFile(p_Title + ".txt", p_Title));
            document.Title = p_Title;
            document.FileExtension = "txt";
            document.AddressIdent = p_AddressIdent;
            document.DocTypeIdent = p_DocTypeIdent;
            document.DateCreated = p_Date;
            document.Text = p_Text;
            document.Save();
            return document;
        }

        [Fact]
        public void ListsAndSingleGetsReadTheRowsInOrder()
        {
            // The expected order is fixed, so index 0 and index 1 refer to the same two seeded
            // addresses throughout this class; index 1 is the address whose fields are all filled.
            Assert.Equal(new[] { "Autohaus Berg", "Stadtwerke Nord" }, DataProvider.AddressGet().Select(a => a.Name));
            cAddress address = DataProvider.AddressObjectGet(DataProvider.AddressGet()[1].Ident);
            Assert.Equal(new[] { "Hafenstr. 1", "20095", "Hamburg", "DE", "040 1", "040 2", "info@stadtwerke.example", "www.stadtwerke.example", "K-42", "geheim" },
                new[] { address.Street, address.PostCode, address.Location, address.Country, address.Telephone, address.Fax, address.Email, address.WebPage, address.CustomerCode, address.CustomerPassword });
            // A field left unset in the seed row comes back as an empty string, not as null.
            Assert.Equal(string.Empty, DataProvider.AddressGet()[0].Street);

            List<cProject> projects = DataProvider.ProjectsGet();
            // The projects come back in the order shown, which is not alphabetical; later tests
            // rely on index 0 being "Haus" and index 1 being "Auto".
            Assert.Equal(new[] { "Haus", "Auto" }, projects.Select(p => p.Name));
            cProject project = DataProvider.ProjectObjectGet(projects[0].Ident);
            Assert.Equal(new[] { "Haus", "H1", "Umbau" }, new[] { project.Name, project.Code, project.Description });
            // Ident 0 matches no row and gives null instead of throwing.
            Assert.Null(DataProvider.ProjectObjectGet(0));

            Assert.Equal(new[] { "Rechnung", "Vertrag" }, DataProvider.DocumentTypesGet().Select(d => d.Name));
        }

        [Fact]
        public void DocumentsOfAnAddressComeWithTheirText()
        {
            int address = DataProvider.AddressGet()[1].Ident;
            // The later-dated document is saved first, so the order checked below comes from the
            // date and not from the insert order.
            NewDocument("Zweite", address, 1, new DateTime(2024, 2, 1, 9, 0, 0), "Text zwei");
            cDocument first = NewDocument("Erste", address, 1, new DateTime(2024, 1, 15, 14, 30, 5), "Text eins");
            // A document on the other address must not show up in this address's list.
            NewDocument("Andere", DataProvider.AddressGet()[0].Ident, 1, new DateTime(2024, 1, 1), "Anders");

            List<cDocument> documents = DataProvider.DocumentsGet(address);

            Assert.Equal(new[] { "Erste", "Zweite" }, documents.Select(d => d.Title));
            // The time of day, down to the second, survives the round trip through the database.
            Assert.Equal(new DateTime(2024, 1, 15, 14, 30, 5), documents[0].DateCreated);
            Assert.Equal("Text eins", documents[0].Text);
            Assert.Equal("Text eins", DataProvider.DocumentTextGet(first.Ident));
            // An ident with no row gives an empty string.
            Assert.Equal(string.Empty, DataProvider.DocumentTextGet(999));
            Assert.Equal("Erste", DataProvider.DocumentObjectGet(first.Ident).Title);
        }

        [Fact]
        public void SearchFiltersByTermDatesAddressTypeAndProjects()
        {
            int stadtwerke = DataProvider.AddressGet()[1].Ident;
            int autohaus = DataProvider.AddressGet()[0].Ident;
            cDocument strom = NewDocument("Strom Januar", stadtwerke, 1, new DateTime(2024, 1, 20, 18, 0, 0), "Abschlag Strom");
            cDocument wasser = NewDocument("Wasser", stadtwerke, 2, new DateTime(2024, 3, 5), "Zähler");
            cDocument reifen = NewDocument("Reifen", autohaus, 1, new DateTime(2024, 1, 10), "Winterreifen Strom");
            strom.SaveProject(new List<int> { DataProvider.ProjectsGet()[0].Ident });
            reifen.SaveProject(new List<int> { DataProvider.ProjectsGet()[1].Ident });
            Func<List<cDocument>, string[]> titles = l => l.Select(d => d.Title).ToArray();

            // The arguments are term, from, to, address, type and projects; DateTime.MinValue, 0
            // and null each leave that filter off. The term matches case-insensitively in the
            // title or the text: "Reifen" contains "Strom" only in its text, and both documents
            // are found with the lowercase term.
            Assert.Equal(new[] { "Reifen", "Strom Januar" }, titles(DataProvider.Search("strom", DateTime.MinValue, DateTime.MinValue, 0, 0, null)));
            Assert.Equal(new[] { "Reifen" }, titles(DataProvider.Search(null, new DateTime(2024, 1, 11), new DateTime(2024, 1, 19), 0, 0, null)));
            // Moving the upper bound to the 20th takes in "Strom Januar", which is dated that day
            // at 18:00, so the upper bound covers the whole day.
            Assert.Equal(new[] { "Reifen", "Strom Januar" }, titles(DataProvider.Search(null, new DateTime(2024, 1, 11), new DateTime(2024, 1, 20), 0, 0, null)));
            // With only the address filter set, both documents of the second address are returned
            // and the other address's document is not.
            Assert.Equal(new[] { "Strom Januar", "Wasser" }, titles(DataProvider.Search(null, DateTime.MinValue, DateTime.MinValue, stadtwerke, 0, null)));
            // An empty project list acts like null and does not filter. Only type 2 applies here,
            // which leaves "Wasser".
            Assert.Equal(new[] { "Wasser" }, titles(DataProvider.Search(null, DateTime.MinValue, DateTime.MinValue, 0, 2, new List<int>())));
            // With every filter set, all of them must hold at once. Only "Strom Januar" matches
            // the uppercase term, the date range, the address, type 1 and its linked project.
            Assert.Equal(new[] { "Strom Januar" }, titles(DataProvider.Search("STROM", new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), stadtwerke, 1, new List<int> { DataProvider.ProjectsGet()[0].Ident })));
            // A project filter on its own returns the documents linked to that project through
            // SaveProject.
            Assert.Equal(new[] { "Reifen" }, titles(DataProvider.Search(null, DateTime.MinValue, DateTime.MinValue, 0, 0, new List<int> { DataProvider.ProjectsGet()[1].Ident })));
        }

        [Fact]
        public void SearchV2JoinsTheTermWithTheFilterClauses()
        {
            int stadtwerke = DataProvider.AddressGet()[1].Ident;
            NewDocument("Strom", stadtwerke, 1, new DateTime(2024, 1, 20), "Abschlag");
            NewDocument("Gas", stadtwerke, 2, new DateTime(2024, 1, 21), "abschlag gas");
            NewDocument("Reifen", DataProvider.AddressGet()[0].Ident, 1, new DateTime(2024, 1, 10), "Reifen");

            // SearchV2 takes the term plus raw SQL conditions written against tblDocument columns.
            // With no conditions, the term alone matches "Abschlag" and "abschlag gas" in either
            // case.
            Assert.Equal(new[] { "Strom", "Gas" }, DataProvider.SearchV2("Abschlag", new List<string>()).Select(d => d.Title));
            // A condition narrows the term's matches, so term and condition must both hold.
            Assert.Equal(new[] { "Gas" }, DataProvider.SearchV2("abschlag", new List<string> { "tblDocument.docTypeIdent = 2" }).Select(d => d.Title));
            // A null term leaves only the conditions, and every condition in the list has to hold.
            Assert.Equal(new[] { "Reifen", "Strom" }, DataProvider.SearchV2(null, new List<string> { "tblDocument.docTypeIdent = 1", "tblDocument.title <> 'Gas'" }).Select(d => d.Title));
        }

        [Fact]
        public void CountsCountTheRows()
        {
            cDocument document = NewDocument("Strom", DataProvider.AddressGet()[1].Ident, 1, new DateTime(2024, 1, 20), "x");
            // An ident of -1 makes Save insert a new row, as the ident the contract test gets back
            // shows.
            new cReminder(-1, 0, 0, document.Ident, "Zahlen", string.Empty, (int)ReminderIsDone.No, new DateTime(2024, 2, 1)).Save();
            new cContract(-1, 0, 0, 0, 0, "Strom", null, 12).Save();

            // Two rows each come from the seed for addresses, projects and types, and one row each
            // from what this test added. Each count is read through its Result.
            Assert.Equal(new[] { 2, 2, 2, 1, 1, 1 }, new[] { DataProvider.AddressCountGet().Result, DataProvider.ProjectCountGet().Result, DataProvider.DocTypeCountGet().Result,
                DataProvider.DocumentCountGet().Result, DataProvider.ContractCountGet().Result, DataProvider.ReminderCountGet().Result });
        }

        [Fact]
        public void ConnectionVersionAndUpdateScript()
        {
            Assert.True(DataProvider.CheckDBConnection());
            // A freshly seeded database already carries the current schema version, so no update
            // is due.
            Assert.Equal(frmUpdateScreen.CurrentDBVersion, DataProvider.GetDBVersion());
            Assert.False(new frmUpdateScreen().NeedUpdate());

            // The script lowers the stored release, which GetDBVersion reads back as 200. MySQL
            // quotes the Release column with backticks and the local database with brackets, so
            // the placeholder is swapped to match the back end.
            Assert.True(DataProvider.RunUpdateScript("DELETE FROM tblDBVersion;INSERT INTO tblDBVersion ([Release]) VALUES ('2.0.0');".Replace("[Release]", Db.Profile.UseMySQL == 1 ? "`Release`" : "[Release]")));
            Assert.Equal(200, DataProvider.GetDBVersion());
            frmUpdateScreen update = new frmUpdateScreen();
            Assert.True(update.NeedUpdate());
            bool closed = false;
            update.FormClosed += (s, e) => closed = true;
            // StartUpdate runs on the shown form and ends by closing it. WaitFor keeps the message
            // loop running until FormClosed has set the flag, or gives up after 30 seconds.
            update.Show();
            update.StartUpdate();
            Assert.True(Dialogs.WaitFor(() => closed));
            Assert.Equal(frmUpdateScreen.CurrentDBVersion, DataProvider.GetDBVersion());

            // Points the program at a database name that does not exist, with the otherwise
            // working credentials, so CheckDBConnection has to report false rather than throw.
            LittleHelper.UserDataInit(new cUserSettingsData { DMSPath = Path.Combine(Db.Folder, "missing") + "\\", UseMySQL = Db.Profile.UseMySQL, Server = Db.Profile.Server,
                Database = Db.Profile.Database + "_missing", Username = Db.Profile.Username, Password = Db.Profile.Password });
            Assert.False(DataProvider.CheckDBConnection());
        }

        [Fact]
        public void SavingADocumentFilesItUnderItsAddressAndMovesItOnATitleChange()
        {
            int address = DataProvider.AddressGet()[1].Ident;
            cDocument document = NewDocument("Strom Januar", address, 1, new DateTime(2024, 1, 20), "Abschlag");
            string archived = Path.Combine(Db.Folder, "dms", "00000" + address + "_Stadtwerke Nord", document.Ident + "_Strom Januar.txt");

            Assert.True(File.Exists(archived));
            // The default import action copies, so the original file stays in the import folder.
            Assert.True(File.Exists(Path.Combine(Db.Folder, "import", "Strom Januar.txt")));
            // FilePath uses backslashes; turning them into slashes and normalising both sides lets
            // the comparison hold on the machine running the tests.
            Assert.Equal(Path.GetFullPath(archived), Path.GetFullPath(document.FilePath.Replace('\\', '/')));

            cDocument stored = DataProvider.DocumentObjectGet(document.Ident);
            // The reloaded document goes through UpdateProcess before the title change, and its
            // Save then renames the archived file after the new title.
            stored.UpdateProcess();
            stored.Title = "Strom Februar";
            stored.Save();

            Assert.False(File.Exists(archived));
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(archived), document.Ident + "_Strom Februar.txt")));
            // The new path is written to the row as well, so a fresh load sees the same FilePath.
            Assert.Equal(stored.FilePath, DataProvider.DocumentObjectGet(document.Ident).FilePath);

            // A file of the new document's name already in the archive stays, and the save says so.
            string earlier = Path.Combine(Path.GetDirectoryName(archived), (document.Ident + 1) + "_Gas.txt");
            // The test expects the next saved document to get the following ident, so this file
            // takes that document's archive name in advance, with different content.
            File.WriteAllText(earlier, "alt");
            // Save does not overwrite the existing file and throws IOException; the file keeps its
            // old content.
            Assert.Throws<IOException>(() => NewDocument("Gas", address, 1, new DateTime(2024, 1, 21), "x"));
            Assert.Equal("alt", File.ReadAllText(earlier));
        }

        [Fact]
        public void ReSavingAnImportedDocumentMovesTheArchivedFileAndKeepsTheCopiedOriginal()
        {
            int autohaus = DataProvider.AddressGet()[0].Ident;
            cDocument document = NewDocument("Strom", DataProvider.AddressGet()[1].Ident, 1, new DateTime(2024, 1, 20), "x");
            string archived = document.FilePath;

            // Changing the address before Save makes the save move the archived file into the
            // other address's folder, under the new title.
            document.AddressChangeCheck(autohaus);
            document.Title = "Reifen";
            document.Save();

            Assert.False(File.Exists(archived));
            // The moved file still holds its original content, which was the original title, so it
            // reads "Strom".
            Assert.Equal("Strom", File.ReadAllText(Path.Combine(Db.Folder, "dms", "00000" + autohaus + "_Autohaus Berg", document.Ident + "_Reifen.txt")));
            // The copy left in the import folder is not touched by the move.
            Assert.Equal("Strom", File.ReadAllText(Path.Combine(Db.Folder, "import", "Strom.txt")));
        }

        [Fact]
        public void SavingWithTheMoveActionMovesTheImportedFile()
        {
            // With Move, the import takes the file out of the import folder instead of copying it.
            sdmsV2.Properties.Settings.Default.ImportAction = (int)ImportProcess.Move;

            cDocument document = NewDocument("Gas", DataProvider.AddressGet()[0].Ident, 1, new DateTime(2024, 1, 20), "x");

            Assert.False(File.Exists(Path.Combine(Db.Folder, "import", "Gas.txt")));
            Assert.True(File.Exists(document.FilePath));
        }

        [Fact]
        public void ProjectsOfADocumentAreReplacedAndNamed()
        {
            cDocument document = NewDocument("Strom", DataProvider.AddressGet()[1].Ident, 1, new DateTime(2024, 1, 20), "x");
            List<cProject> projects = DataProvider.ProjectsGet();

            document.SaveProject(new List<int> { projects[0].Ident, projects[1].Ident });
            // The second SaveProject replaces the first list rather than adding to it, and the 0
            // in it does not end up as a link.
            document.SaveProject(new List<int> { projects[1].Ident, 0 });

            Assert.Equal(new[] { projects[1].Ident }, document.ProjectsGet());
            // On a loaded document, GetProjectName returns the names of the linked projects.
            Assert.Equal(new[] { "Auto" }, DataProvider.DocumentObjectGet(document.Ident).GetProjectName());
            // A document that was never saved has no project links and gives null.
            Assert.Null(new cDocument("x").GetProjectName());
        }

        [Fact]
        public void DeletingADocumentRemovesItsFileAndRows()
        {
            cDocument document = NewDocument("Strom", DataProvider.AddressGet()[1].Ident, 1, new DateTime(2024, 1, 20), "x");
            document.SaveProject(new List<int> { DataProvider.ProjectsGet()[0].Ident });
            string file = document.FilePath;

            // Delete removes the archive file, the document row and its project links; a search by
            // the project it had comes back empty.
            document.Delete();

            Assert.False(File.Exists(file));
            Assert.Null(DataProvider.DocumentObjectGet(document.Ident));
            Assert.Empty(DataProvider.Search(null, DateTime.MinValue, DateTime.MinValue, 0, 0, new List<int> { DataProvider.ProjectsGet()[0].Ident }));
        }

        [Fact]
        public void ContractsAreInsertedUpdatedRemindedAndDeleted()
        {
            // Idents go on beyond the range of a short.
            Db.Execute("INSERT INTO tblContract (Ident, Title) VALUES (40000, 'Alt');DELETE FROM tblContract");
            // The row with ident 40000 was deleted again, so the table is empty, yet the next
            // insert still gets 40001: the counter is not reset by the delete and goes past 32767.
            cContract contract = new cContract(-1, 0, DataProvider.AddressGet()[1].Ident, 0, 0, "Strom", new DateTime(2023, 5, 1), 12);
            contract.Save();
            Assert.Equal(40001, contract.Ident);

            contract.Name = "Strom neu";
            contract.Duration = 24;
            // The name is changed before SaveReminder and Save, and the reminder's title comes out
            // as "VERTRAG: " followed by the new name.
            contract.SaveReminder(true, new DateTime(2024, 4, 1));
            contract.Save();

            cContract stored = DataProvider.ContractGet().Single();
            // Reading back through ContractGet also loads the contract's address by its ident.
            Assert.Equal(new object[] { "Strom neu", 24, new DateTime(2023, 5, 1), "Stadtwerke Nord" }, new object[] { stored.Name, stored.Duration, stored.SigningDate, stored.Address.Name });
            Assert.Equal("VERTRAG: Strom neu", stored.Reminder.Title);
            Assert.Equal(new DateTime(2024, 4, 1), stored.Reminder.ReminderDate);

            stored.Delete();
            Assert.Empty(DataProvider.ContractGet());
            // Deleting the contract leaves its reminder row in place.
            Assert.NotNull(DataProvider.ReminderObjectGet(stored.ReminderIdent));
        }

        [Fact]
        public void ADocumentLoadsItsContractAndTheContractItsReminder()
        {
            cDocument document = NewDocument("Stromvertrag", DataProvider.AddressGet()[1].Ident, 2, new DateTime(2024, 1, 20), "x");
            // The document's ident links the contract to the document, and the reminder set up
            // before Save becomes part of that saved contract.
            cContract contract = new cContract(-1, 0, 0, 0, document.Ident, "Strom", null, 12);
            contract.SaveReminder(true, new DateTime(2024, 4, 1));
            contract.Save();
            // SaveReminder with false on the stored contract leaves its reminder marked done, as
            // IsDone below shows.
            DataProvider.ContractGet().Single().SaveReminder(false, new DateTime(2024, 5, 1));

            cDocument stored = DataProvider.DocumentObjectGet(document.Ident);

            // Loading the document fills the chain from document to contract to reminder, and both
            // contract and reminder point back at the same document.
            Assert.Equal(new object[] { "Strom", "VERTRAG: Strom", (int)ReminderIsDone.Yes, "Stromvertrag", "Stromvertrag" },
                new object[] { stored.Contract.Name, stored.Contract.Reminder.Title, stored.Contract.Reminder.IsDone, stored.Contract.Document.Title, stored.Contract.Reminder.Document.Title });
        }

        [Fact]
        public void RemindersAreSavedFilteredByDoneAndDeleted()
        {
            cReminder open = new cReminder(-1, 0, 0, 0, "Offen", "a", (int)ReminderIsDone.No, new DateTime(2024, 3, 1));
            open.Save();
            cReminder done = new cReminder(-1, 0, 0, 0, "Erledigt", "b", (int)ReminderIsDone.No, new DateTime(2024, 2, 1));
            done.Save();
            // Saving an existing reminder again updates its row rather than adding one, so only
            // two titles come back below.
            done.IsDone = (int)ReminderIsDone.Yes;
            done.Save();

            // Without an argument, reminders come back whether they are done or not.
            Assert.Equal(new[] { "Erledigt", "Offen" }, DataProvider.ReminderGet().Result.Select(r => r.Title));
            // ReminderGet(true) returns only the reminders that are not done.
            Assert.Equal(new[] { "Offen" }, DataProvider.ReminderGet(true).Result.Select(r => r.Title));

            open.Delete();
            Assert.Null(DataProvider.ReminderObjectGet(open.Ident));
        }

        [Fact]
        public void MainWindowListsTheAddresses()
        {
            using (frmMainWindow window = new frmMainWindow())
            {
                // DoEvents processes the messages queued by Show, so the window's single grid is
                // filled with the seeded addresses before it is searched.
                window.Show();
                System.Windows.Forms.Application.DoEvents();

                MetroGridV2 grid = FormDriver.Find<MetroGridV2>(window).Single();
                Assert.Equal(new[] { "Autohaus Berg", "Stadtwerke Nord" }, grid.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Select(r => r.Cells[0].Value));
                window.Close();
            }
        }
    }

    public class LocalDatabaseTests : DatabaseTests
    {
        /// <summary>
        /// Runs every test of the base class on the local database.
        /// </summary>
        public LocalDatabaseTests() : base(false) { }
    }

    public class MySqlDatabaseTests : DatabaseTests
    {
        /// <summary>
        /// Runs the same tests on MySQL, through the TestDatabase made with p_UseMySql set.
        /// </summary>
        public MySqlDatabaseTests() : base(true) { }
    }
}
