/*
 * Wraps a SQLite database holding three per-device tables: files (media entries with a numeric
 * status), arts (artist and album entries with a status) and devices. Each method that touches the
 * database opens its own connection from the stored connection string, runs one statement and
 * closes it. The connection string is therefore the only shared state, and the methods can be
 * called in any order. Filters are bound as named parameters, and in most methods a null string
 * drops that condition. The read methods load rows into a DataTable first, then copy them into the
 * nested record classes, while GetDataTable and ExecuteNonQuery run raw SQL text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace SyncTunesLib
{
    public class Database
    {
        /// <summary>
        /// Tag passed to Log.Error when GetDataTable fails.
        /// </summary>
        private static string TAG = "DATABASE";

        /// <summary>
        /// Artist and album pair built by GetRedundantArtRecords; the readonly fields cannot be
        /// reassigned after construction.
        /// </summary>
        public class ArtRecord
        {
            public readonly string artist;
            public readonly string album;
            public ArtRecord(string artist, string album)
            {
                this.artist = artist;
                this.album = album;
            }
        }

        /// <summary>
        /// One devices row as copied by GetDeviceRecords, with the fields in the same order as that
        /// method's select columns.
        /// </summary>
        public class DeviceRecord
        {
            public readonly string deviceid;
            public readonly string name;
            public readonly string version;
            public readonly string syncLocation;
            public readonly string extra;

            public DeviceRecord(string deviceid, string name, string version, string syncLocation, string extra)
            {
                this.deviceid = deviceid;
                this.name = name;
                this.version = version;
                this.syncLocation = syncLocation;
                this.extra = extra;
            }

        }

        /// <summary>
        /// One files row without its deviceid; status holds whatever GetMediaRecords was asked for,
        /// not necessarily the stored column.
        /// </summary>
        public class MediaFileRecord
        {
            public readonly string artist;
            public readonly string album;
            public readonly string filename;
            public readonly string filepath;
            public readonly int status;

            public MediaFileRecord(string artist, string album, string filename, string filepath, int status)
            {
                this.artist = artist;
                this.album = album;
                this.filename = filename;
                this.filepath = filepath;
                this.status = status;
            }

        }

        /// <summary>
        /// Connection string handed to every SQLiteConnection; it is only assigned in the
        /// constructor, so all methods reach the same database.
        /// </summary>
        string dbConnection = "";

        public Database(string connection)
        {
            this.dbConnection = connection;
        }

        /// <summary>
        /// Runs arbitrary SQL and returns all result rows fully loaded, so the table stays usable
        /// after the connection is closed.
        /// </summary>
        public DataTable GetDataTable(string sql)
        {
            DataTable dt = new DataTable();
            try
            {
                using SQLiteConnection cnn = new SQLiteConnection(dbConnection);
                cnn.Open();
                SQLiteCommand mycommand = new SQLiteCommand(cnn);
                mycommand.CommandText = sql;
                SQLiteDataReader reader = mycommand.ExecuteReader();
                dt.Load(reader);
                reader.Close();
                cnn.Close();
            }
            catch (Exception e)
            {
                Log.Error(TAG, "Exception getting data table", e.Message);
                 // On any failure this checks a fixed path relative to the current working
                 // directory, not the one in dbConnection, then wraps the original exception with
                 // whether that file exists and its size; a missing file reports size 0 because
                 // FileInfo.Length would throw for it.
                 string dbName = "Libs\\db.s3db";

                bool fileStatus = File.Exists(dbName);

                FileInfo fileInfo = new FileInfo(dbName);
                long filesize = fileStatus ? fileInfo.Length : 0;

                throw new Exception(  string.Format("Problem getting DataTable db file exists = {0} , size {1}", fileStatus, filesize) , e);

            }
            return dt;
        }
        /// <summary>
        /// Runs raw SQL with no parameters and returns the affected-row count; unlike GetDataTable,
        /// exceptions propagate unwrapped, though the using declaration still disposes the
        /// connection.
        /// </summary>
        public int ExecuteNonQuery(string sql)
        {
            using SQLiteConnection cnn = new SQLiteConnection(dbConnection);
            cnn.Open();
            SQLiteCommand mycommand = new SQLiteCommand(cnn);
            mycommand.CommandText = sql;
            int rowsUpdated = mycommand.ExecuteNonQuery();
            cnn.Close();
            return rowsUpdated;
        }
        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; a null value throws NullReferenceException.
        /// </summary>
        public static String PrepareForQuery(String  value)
        {
            return value.Replace("'", "''");
        }


        /// <summary>
        /// Adds one files row with the values as given and returns the affected-row count, 1 when
        /// the insert succeeds.
        /// </summary>
        public int insertMediaRecord(string deviceId, string artist, string album, string fileName, string targetFile, int status)
        {
            using SQLiteConnection cnn = new SQLiteConnection(dbConnection);
            cnn.Open();
            SQLiteCommand mycommand = cnn.CreateCommand();
            mycommand.CommandText = "insert into files (deviceid, artist, album, filename, filepath, status) VALUES (@deviceid,@artist,@album,@filename,@filepath,@status)";
            mycommand.Parameters.AddWithValue("@deviceid", deviceId);
            mycommand.Parameters.AddWithValue("@artist", artist);
            mycommand.Parameters.AddWithValue("@album", album);
            mycommand.Parameters.AddWithValue("@filename", fileName);
            mycommand.Parameters.AddWithValue("@filepath", targetFile);
            mycommand.Parameters.AddWithValue("@status", status);
            int rowsUpdated = mycommand.ExecuteNonQuery();
            cnn.Close();
            return rowsUpdated;
        }
        /// <summary>
        /// status is the new value, not a filter, so there is no -1 wildcard here; passing null for
        /// artist, album and fileName updates every files row of the device.
        /// </summary>
        public int UpdateMediaRecordStatus(string deviceId, int status, string artist, string album, string fileName)
        {
            using SQLiteConnection cnn = new SQLiteConnection(dbConnection);
            cnn.Open();
            SQLiteCommand mycommand = cnn.CreateCommand();
            mycommand.CommandText = "update files set status = @status where deviceid= @deviceid";
            mycommand.Parameters.AddWithValue("@deviceid", deviceId);
            mycommand.Parameters.AddWithValue("@status", status);

            // Each non-null argument appends one AND clause together with its parameter, keeping
            // text and parameters in step; e.g. artist "A" with album and fileName null gives
            // where deviceid=@deviceid and artist=@artist.
            if (artist != null)
            {
                mycommand.CommandText += " and artist= @artist";
                mycommand.Parameters.AddWithValue("@artist", artist);
            }
            if (album != null)
            {
                mycommand.CommandText += " and album= @album";
                mycommand.Parameters.AddWithValue("@album", album);
            }
            if (fileName != null)
            {
                mycommand.CommandText += " and filename= @filename";
                mycommand.Parameters.AddWithValue("@filename", fileName);
            }
            int rowsUpdated = mycommand.ExecuteNonQuery();
            cnn.Close();
            return rowsUpdated;
        }

        // a status of -1 selects every status
        public List<MediaFileRecord> GetMediaRecords(string deviceId, int status)
        {
            List<MediaFileRecord> files = new List<MediaFileRecord>();

            using SQLiteConnection cnn = new SQLiteConnection(dbConnection);
            cnn.Open();
            SQLiteCommand mycommand = cnn.CreateCommand();
            String query = "select deviceid, artist, album, filename, filepath, status from files where deviceid = @deviceid";
            mycommand.Parameters.AddWithValue("@deviceid", deviceId);
            if (status != -1)
            {
                query += " and status= @status";
                mycommand.Parameters.AddWithValue("@status", status);
            }
            mycommand.CommandText = query;    

            // All rows are loaded into the DataTable before the connection closes, so the loop
            // below works on detached data.
            SQLiteDataReader reader = mycommand.ExecuteReader();
            DataTable dt = new DataTable();
            dt.Load(reader);
            reader.Close();
            cnn.Close();

            foreach (DataRow row in dt.Rows)
            {
                // Columns are read by position in the select list's order; a NULL in any of them
                // makes the string cast throw InvalidCastException.
                string devId = (string)row[0];
                string artist = (string)row[1];
                string album = (string)row[2];
                string fName = (string)row[3];
                string filePath = (string)row[4];

                // The record gets the status argument rather than row[5], so a query with -1
                // yields records that all report -1.
                files.Add(new MediaFileRecord(artist, album, fName, filePath, status));
            }
            return files;
        }

        /// <summary>
        /// Deletes the device's files rows narrowed by each supplied filter, where status -1 and
        /// null strings mean any value; e.g. DeleteMediaRecords(id, -1, null, null, null) clears
        /// all files of that device. Returns the number of rows removed.
        /// </summary>
        public int DeleteMediaRecords(string deviceId, int status, string artist, string album, string fileName)
        {
            using SQLiteConnection cnn = new SQLiteConnection(dbConnection);
            cnn.Open();
            SQLiteCommand mycommand = cnn.CreateCommand();
            mycommand.CommandText = "delete from files where deviceid = @deviceid";
            mycommand.Parameters.AddWithValue("@deviceid", deviceId);

            if (status != -1)
            {
                mycommand.CommandText +=  " and status = @status";
                mycommand.Parameters.AddWithValue("@status", status);
            }
            if (artist != null)
            {
                mycommand.CommandText += " and artist = @artist";
                mycommand.Parameters.AddWithValue("@artist", artist);
            }
            if (album != null)
            {
                mycommand.CommandText += " and album = @album";
                mycommand.Parameters.AddWithValue("@album", album);
            }
            if (fileName != null)
            {
                mycommand.CommandText += " and filename = @filename";
                mycommand.Parameters.AddWithValue("@filename", fileName);
            }

            int rowsUpdated = mycommand.ExecuteNonQuery();
            cnn.Close();
            return rowsUpdated;
        }



        /// <summary>
        /// Adds one arts row for an artist and album with the given status and returns the
        /// affected-row count.
        /// </summary>
        public int insertArtRecord(string deviceId, string artist, string album, int status)
        {
            using SQLiteConnection cnn = new SQLiteConnection(dbConnection);
            cnn.Open();
            SQLiteCommand mycommand = cnn.CreateCommand();
            mycommand.CommandText = "insert into arts (deviceid, artist, album, status) VALUES (@deviceid,@artist,@album,@status)";
            mycommand.Parameters.AddWithValue("@deviceid", deviceId);
            mycommand.Parameters.AddWithValue("@artist", artist);
            mycommand.Parameters.AddWithValue("@album", album);
            mycommand.Parameters.AddWithValue("@status", status);
            int rowsUpdated = mycommand.ExecuteNonQuery();
            cnn.Close();
            return rowsUpdated;
        }

        // find art records with no files in the Files table associated with the artist and album 
        // this means we can find media packs which were downloaded but no longer used
        public List<ArtRecord> GetRedundantArtRecords(string deviceId)
        {
            List<ArtRecord> arts = new List<ArtRecord>();
            using SQLiteConnection cnn = new SQLiteConnection(dbConnection);
            cnn.Open();
            SQLiteCommand mycommand = cnn.CreateCommand();
            // The correlated NOT EXISTS keeps an arts row only when no files row shares its
            // deviceid, artist and album; e.g. art for artist A, album X is left out while any A/X
            // file exists for the device. Status in either table plays no part.
            String query =  "select artist, album from arts where deviceid = @deviceid and not exists (select 1 from files where files.artist=arts.artist and files.album = arts.album and files.deviceid = arts.deviceid)";
            mycommand.CommandText = query;
            mycommand.Parameters.AddWithValue("@deviceid", deviceId);

            SQLiteDataReader reader = mycommand.ExecuteReader();
            DataTable dt = new DataTable();
            dt.Load(reader);
            reader.Close();
            cnn.Close();

            foreach (DataRow row in dt.Rows)
            {
                string artist = (string)row[0];
                string album = (string)row[1];
                arts.Add(new ArtRecord(artist, album));
            }
            return arts;
        }

        // a value of null implies dont care - so select all
        public int UpdateArtRecordStatus(string deviceId, int status, string artist, string album)
        {
            using SQLiteConnection cnn = new SQLiteConnection(dbConnection);
            cnn.Open();
            SQLiteCommand mycommand = cnn.CreateCommand();
            // The clause text is finished before parameters are added; because parameters bind by
            // name, their order does not matter, only that each appended clause gets its matching
            // parameter.
            String query = "update arts set status = @status where deviceid= @deviceid";
            if (artist != null)
            {
                query += " and artist = @artist" ;
            }
            if (album != null)
            {
                query += " and album = @album";
            }
            mycommand.CommandText = query;
            mycommand.Parameters.AddWithValue("@deviceid", deviceId);
            mycommand.Parameters.AddWithValue("@status", status);
            if( artist != null )
            {
                mycommand.Parameters.AddWithValue("@artist", artist);
            }
            if (album != null)
            {
                mycommand.Parameters.AddWithValue("@album", album);
            }
            int rowsUpdated = mycommand.ExecuteNonQuery();
            cnn.Close();
            return rowsUpdated;
        }

        /// <summary>
        /// Adds one devices row with all five values as given and returns the affected-row count.
        /// </summary>
        public int InsertDeviceRecord(string deviceId, string name, string version, string synclocation, string extra)
        {
            using SQLiteConnection cnn = new SQLiteConnection(dbConnection);

            cnn.Open();
            SQLiteCommand mycommand = cnn.CreateCommand();
            mycommand.CommandText = "insert into devices (deviceid, name, version, synclocation, extra) VALUES (@deviceid,@name,@version,@synclocation,@extra)";
            mycommand.Parameters.AddWithValue("@deviceid", deviceId);
            mycommand.Parameters.AddWithValue("@name", name);
            mycommand.Parameters.AddWithValue("@version", version);
            mycommand.Parameters.AddWithValue("@synclocation", synclocation);
            mycommand.Parameters.AddWithValue("@extra",extra);
            int rowsUpdated = mycommand.ExecuteNonQuery();
            cnn.Close();
            return rowsUpdated;
        }
        /// <summary>
        /// Removes the device's arts rows, narrowed by artist and album when they are not null;
        /// with both null every arts row of the device goes.
        /// </summary>
        public int DeleteArtRecords(string deviceId, string artist, string album)
        {
            using SQLiteConnection cnn = new SQLiteConnection(dbConnection);
            cnn.Open();
            SQLiteCommand mycommand = cnn.CreateCommand();
            mycommand.CommandText = "delete from arts where deviceid = @deviceid";
            mycommand.Parameters.AddWithValue("@deviceid", deviceId);

            if (artist != null)
            {
                mycommand.CommandText += " and artist = @artist";
                mycommand.Parameters.AddWithValue("@artist", artist);
            }
            if (album != null)
            {
                mycommand.CommandText += " and album = @album";
                mycommand.Parameters.AddWithValue("@album", album);
            }

            int rowsUpdated = mycommand.ExecuteNonQuery();
            cnn.Close();
            return rowsUpdated;
        }
        /// <summary>
        /// Counts rows matching all three values exactly; System.Data.SQLite returns COUNT(*) as a
        /// 64-bit integer, hence the cast to long, and 0 means no match.
        /// </summary>
        public long CountArtRecords(string deviceId, string artist, string album)
        {
            using SQLiteConnection cnn = new SQLiteConnection(dbConnection);
            cnn.Open();
            SQLiteCommand mycommand = cnn.CreateCommand();
            mycommand.CommandText = "select COUNT(*) from arts where deviceid = @deviceid and artist = @artist and album = @album";
            mycommand.Parameters.AddWithValue("@deviceid", deviceId);
            mycommand.Parameters.AddWithValue("@artist", artist);
            mycommand.Parameters.AddWithValue("@album", album);
            long records = (long)mycommand.ExecuteScalar();
            cnn.Close();
            return records;
        }

        /// <summary>
        /// Removes only the devices row; files and arts rows carrying the same deviceid are left as
        /// they are by this method.
        /// </summary>
        public int DeleteDeviceRecord(string deviceId)
        {
            using SQLiteConnection cnn = new SQLiteConnection(dbConnection);
            cnn.Open();
            SQLiteCommand mycommand = cnn.CreateCommand();
            mycommand.CommandText = "delete from devices where deviceid= @deviceid";
            mycommand.Parameters.AddWithValue("@deviceid", deviceId);
            int rowsUpdated = mycommand.ExecuteNonQuery();
            cnn.Close();
            return rowsUpdated;
        }
        /// <summary>
        /// Returns the devices rows with the given id as DeviceRecord objects, or an empty list
        /// when none match.
        /// </summary>
        public List<DeviceRecord> GetDeviceRecords(string deviceId)
        {
            List<DeviceRecord> devices = new List<DeviceRecord>();
            using SQLiteConnection cnn = new SQLiteConnection(dbConnection);
            cnn.Open();
            SQLiteCommand mycommand = cnn.CreateCommand();
            String query = "select deviceid, name, version, synclocation, extra from devices where deviceid = @deviceid";
            mycommand.CommandText = query;
            mycommand.Parameters.AddWithValue("@deviceid", deviceId);

            SQLiteDataReader reader = mycommand.ExecuteReader();
            DataTable dt = new DataTable();
            dt.Load(reader);
            reader.Close();
            cnn.Close();

            foreach (DataRow row in dt.Rows)
            {
                // The deviceId parameter is reused for the row value; since rows were filtered by
                // equality it holds the same text. A NULL in any column makes the string casts
                // throw.
                deviceId = (string)row[0];
                string name = (string)row[1];
                string version = (string)row[2];
                string synclocation = (string)row[3];
                string extra = (string)row[4];

                devices.Add(new DeviceRecord(deviceId, name, version, synclocation, extra));

            }
            return devices;
        }






    }
}
