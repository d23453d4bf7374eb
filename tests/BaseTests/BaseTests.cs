using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using BelnoLin;
using BelnoLin.StartlistFormat;
using VelneVel;
using WelveVio;
using Xunit;


namespace SuiteTests
{
    public class ConfigTests
    {
        [Fact]
        public void MainProgramSettingsAreSavedAndReadBack()
        {
            File.Delete(Globals.FileAppConfigPath);
            TelleBex.TelleBexHandle handle = new TelleBex.TelleBexHandle();
            TelleBex.Config config = handle.getConfig();
            Assert.Equal(8023, config.SrvClientCom.LocServerPort);
            Assert.Equal(string.Empty, config.SrvClientCom.Password);

            config.SrvClientCom.LocServerPort = 9123;
            config.Email.Server = "localhost";
            Assert.True(handle.saveConfig(config));
            TelleBex.Config read = handle.getConfig();
            Assert.Equal(9123, read.SrvClientCom.LocServerPort);
            Assert.Equal("localhost", read.Email.Server);
        }

        [Fact]
        public void SiusClientSettingsAreSavedAndReadBack()
        {
            File.Delete(Globals.FileSiusConfigPath);
            DravoNex.DravoNexHandle handle = new DravoNex.DravoNexHandle();
            DravoNex.Config config = handle.getConfig();
            Assert.Equal(string.Empty, config.Application.SharedPath);

            config.Application.SharedPath = "/srv/sius";
            config.SrvClientCom.ServerIp = "127.0.0.2";
            Assert.True(handle.saveConfig(config));
            DravoNex.Config read = handle.getConfig();
            Assert.Equal("/srv/sius", read.Application.SharedPath);
            Assert.Equal("127.0.0.2", read.SrvClientCom.ServerIp);
        }

        [Fact]
        public void MegalinkClientSettingsAreSavedAndReadBack()
        {
            File.Delete(Globals.FileMlConfigPath);
            SfpMlConfig.SfpMlConfigHandle handle = new SfpMlConfig.SfpMlConfigHandle();
            SfpMlConfig.Config config = handle.getConfig();
            Assert.Equal(8023, config.SrvClientCom.ServerPort);

            config.Application.MlFilePath = "/srv/ml";
            config.SrvClientCom.ServerPort = 8500;
            Assert.True(handle.saveConfig(config));
            SfpMlConfig.Config read = handle.getConfig();
            Assert.Equal("/srv/ml", read.Application.MlFilePath);
            Assert.Equal(8500, read.SrvClientCom.ServerPort);
        }
    }

    public class TargetFileTests
    {
        private static string newDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "suite-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void MegalinkStartListIsWrittenWithItsChecksum()
        {
            string dir = newDir();
            StartList list = new StartList
            {
                Event = new List<Event> { new Event { Ecd = "E1", Relay = new List<Relay> { new Relay {
                    Rel = 1, Name = new List<Name> { new Name { Rel = 1, Snr = 1, Giv = "Kari", Fam = "Nordmann", Clb = "Oslo PK" } } } } } }
            };
            MlIo io = new MlIo();
            string file = Path.Combine(dir, "S-E1---R01.txt");
            Assert.True(io.writeStartlistToFile(io.addStartlistCrc32(list), file));

            StartList read = io.readStartlistFromFile(file);
            // CRC-32 of the names' JSON, its four bytes written in decimal one after another.
            Assert.Equal(17757131151UL, read.Event[0].Relay[0].C32);
            Assert.Equal("Kari", read.Event[0].Relay[0].Name[0].Giv);
        }

        [Fact]
        public void MegalinkScoreFilesAreReadForTheRelayAskedFor()
        {
            string dir = newDir();
            File.WriteAllText(Path.Combine(dir, "R1-E1-a-b-R3#1.txt"), "{\"Typ\":\"Scorelist\",\"Event\":[{\"Ecd\":\"E1\",\"Relay\":[{\"Rel\":3,\"Score\":[{\"FP\":\"7\",\"Snr\":7}]}]}]}");
            File.WriteAllText(Path.Combine(dir, "R1-E1-a-b-R4#1.txt"), "{\"Typ\":\"Scorelist\",\"Event\":[{\"Ecd\":\"E1\",\"Relay\":[{\"Rel\":4}]}]}");
            File.WriteAllText(Path.Combine(dir, "other.txt"), "not a score list");

            List<BelnoLin.ScorelistFormat.Scorelist> lists = new MlIo().readScoreFromAllFiles(dir, "*.txt", 3);

            Assert.Single(lists);
            Assert.Equal(7, lists[0].Event[0].Relay[0].Score[0].Snr);
        }

        [Fact]
        public void SiusFilesAreFoundReadAndTheStartListRewritten()
        {
            string dir = newDir();
            string data = Path.Combine(dir, "data");
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(dir, "siusdata.ini"), "[Paths]\r\nDataPath = " + data + "\r\n");
            SiusIo io = new SiusIo();
            Assert.True(io.getCurrentFiles("E1", dir, out string scoreFile, out string startFile, out string dataDir));

            Encoding cp1252 = Encoding.GetEncoding(1252);
            File.WriteAllText(scoreFile, "12;9.7;1;3;9.7;0;12:00:01;0;0.5;-0.5;1;2.5;0;0;1;0;0;0;0;0;1;0;123;1;1;1;5;0\r\n", cp1252);
            List<ScoreEntry> scores = io.readScoreFromFile(scoreFile, out bool scoreError);
            Assert.False(scoreError);
            Assert.Equal(9, scores[0].PrimaryScore);
            Assert.Equal(9.7f, scores[0].SecondaryScore);

            File.WriteAllText(startFile, "1;12;Søvik;Åse;Søvik Å;NOR;0;0;Oslo;3;3;1;;0;1;0;0\r\n", cp1252);
            List<StartEntry> start = io.readStartlistFromFile(startFile, out bool startError);
            Assert.False(startError);
            start.Add(new StartEntry { IDNo = "2", StNr = 14, Name = "Berg", Firstname = "Ola", Target = 4, Relay = 1, LaneActive = 1 });
            Assert.True(io.writeStartlistToFile(startFile, start));

            List<StartEntry> read = io.readStartlistFromFile(startFile, out startError);
            Assert.Equal(new[] { "Søvik", "Berg" }, read.Select(p => p.Name));
            Assert.Equal((ushort)4, read[1].Target);
        }
    }

    public class DbVersionTests
    {
        private static string makeDb(string version)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db3");
            using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + file))
            {
                conn.Open();
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "CREATE TABLE Info (Id INTEGER PRIMARY KEY, versjon TEXT); INSERT INTO Info (versjon) VALUES (@v);";
                    cmd.Parameters.AddWithValue("@v", version);
                    cmd.ExecuteNonQuery();
                }
            }
            return file;
        }

        [Fact]
        public void DatabaseOfTheRunningVersionIsAccepted()
        {
            Assert.True(Cmn.verifyDbVersion(makeDb(Globals.CurrentVersion), Globals.ValidDbVersions, out string version));
            Assert.Equal(Globals.CurrentVersion, version);
            Assert.False(Cmn.checkIfNewerDbVersion(version));
        }

        [Fact]
        public void OlderNewerAndEmptyDatabasesAreTold()
        {
            Assert.False(Cmn.verifyDbVersion(makeDb("0.9.0.0"), Globals.ValidDbVersions, out string old));
            Assert.Equal("0.9.0.0", old);
            Assert.False(Cmn.checkIfNewerDbVersion(old));

            Assert.False(Cmn.verifyDbVersion(makeDb("99.0.0.0"), Globals.ValidDbVersions, out string newer));
            Assert.True(Cmn.checkIfNewerDbVersion(newer));

            string empty = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db3");
            Assert.False(Cmn.verifyDbVersion(empty, Globals.ValidDbVersions, out string none));
            Assert.Equal(string.Empty, none);
        }
    }

    public class CipherTests
    {
        [Fact]
        public void PasswordRoundTripsWithTheKeyAndFailsWithAnother()
        {
            string stored = Util.StringCipher.Encrypt("hemmelig", Globals.WcfCipherKey);
            Assert.NotEqual("hemmelig", stored);
            Assert.Equal("hemmelig", Util.StringCipher.Decrypt(stored, Globals.WcfCipherKey));
            string wrong;
            try { wrong = Util.StringCipher.Decrypt(stored, "another key"); }
            catch (System.Security.Cryptography.CryptographicException) { wrong = null; }
            Assert.NotEqual("hemmelig", wrong);
        }
    }
}
