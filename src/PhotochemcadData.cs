/*
 * Holds the spectra on display and the databases opened. Spectra are read from data files by
 * LoadSpecData, listed by AddSpecToSpectrumList, removed by DeleteOneSpectrum, Reset or Clear, and
 * measured for the plot axes by CalculateRanges. Databases are kept in four parallel lists
 * addressed by a 1-based database index. StoreDatabaseInfo must run before LoadAllCompounds or
 * LoadAllCompoundsNew, because LoadCompounds writes its parsed records into the slot that
 * DatabaseIdx points to. GetDataFile and GetStructurePicFile then read those records by database
 * and record index, RemoveDB keeps the spectra's database indexes in step when a database closes,
 * and ConvertDatabase rewrites an older file with the current keys.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;

namespace PhotoChemCAD
{
    /// <summary>
    /// The program's data: the databases opened and the spectra on display. SelectedSpectra,
    /// DBindex and the checkbox column list stay in step, one entry per listed spectrum.
    /// </summary>
    public class PhotochemcadData
    {
        /// <summary>
        /// AddSpecToSpectrumList and DeleteOneSpectrum change all three lists together; adding to
        /// or removing from one list alone would misalign the indexes that GetRowIndex and
        /// DeleteOneSpectrum rely on.
        /// </summary>
        public List<Spectrum> SelectedSpectra = new List<Spectrum>();
        public List<Point> DBindex = new List<Point>();           // database index, record index; (-1,-1) when not from a database
        List<int> checkBoxIndex = new List<int>();                 // 1 abs, 2 ems, -1 not from a checkbox

        /// <summary>
        /// -1 means no current spectrum; Reset sets it back to -1.
        /// </summary>
        public int currentSpecIndex = -1;
        /// <summary>
        /// A database point; IsPictureDeleted looks for it in DBindex and RemoveDB shifts it like
        /// the spectra's points. It is (-1,-1) after Reset.
        /// </summary>
        public Point picIndex = new Point(-1, -1);
        public bool bZoomed;
        public bool bClickedListdata;

        /// <summary>
        /// Written only by CalculateRanges; the Abs pair is the primary Y axis and the Ems pair the
        /// second Y axis.
        /// </summary>
        public float totalLowX, totalHighX;
        public float totalLowAbsY, totalHighAbsY;
        public float totalLowEmsY, totalHighEmsY;

        /// <summary>
        /// RemoveDB also sets it to the new count and Clear sets it to 0; LoadCompounds writes its
        /// records into slot DatabaseIdx - 1.
        /// </summary>
        public int DatabaseIdx;                                    // 1-based index of the database stored last

        /// <summary>
        /// Ten colors, handed out in turn by GetNextColor.
        /// </summary>
        static readonly Color[] palette = new Color[] { Color.Blue, Color.Red, Color.Green, Color.Magenta,
            Color.DarkOrange, Color.Teal, Color.Brown, Color.Purple, Color.Olive, Color.Black };
        /// <summary>
        /// Counts every color handed out; Reset sets it to 0, so the next spectrum after a Reset is
        /// blue again.
        /// </summary>
        int colorIndex = 0;

        /// <summary>
        /// One compound of a database: the record keys, and the keys of its absorption and emission
        /// sections.
        /// </summary>
        class DatabaseRecord
        {
            /// <summary>
            /// Keys listed in recordKeys go to common wherever they stand in the record; the other
            /// keys go to abs or ems, depending on the last section line read.
            /// </summary>
            public Dictionary<string, string> common = new Dictionary<string, string>();
            public Dictionary<string, string> abs = new Dictionary<string, string>();
            public Dictionary<string, string> ems = new Dictionary<string, string>();
        }

        /// <summary>
        /// One entry per open database; entry dbIdx - 1 of each list belongs to database dbIdx.
        /// </summary>
        List<string> dbFolders = new List<string>();
        List<string> dbPaths = new List<string>();
        List<int> dbTypeIndexes = new List<int>();
        List<List<DatabaseRecord>> dbRecords = new List<List<DatabaseRecord>>();

        public PhotochemcadData()
        {
            // With no spectra yet, this only sets the default ranges.
            CalculateRanges();
        }

        public void AddSpecToSpectrumList(Spectrum spec, Point dbIdx, int chkIdx, string name)
        {
            // A name read from the database is kept; the name passed in only fills an empty one.
            if (spec.cName == "")
            {
                spec.cName = name;
            }
            SelectedSpectra.Add(spec);
            DBindex.Add(dbIdx);
            checkBoxIndex.Add(chkIdx);
        }

        public Color GetNextColor()
        {
            // The modulo wraps the palette: at colorIndex 12 this returns palette[2], Green.
            Color color = palette[colorIndex % palette.Length];
            colorIndex++;
            return color;
        }

        /// <summary>
        /// X over all spectra; the primary Y over absorption and line spectra, the second Y over
        /// emission. A kind with no spectrum keeps its default range.
        /// </summary>
        public void CalculateRanges()
        {
            // Defaults that remain when no spectrum of the kind is listed.
            totalLowX = 200; totalHighX = 800;
            totalLowAbsY = 0; totalHighAbsY = 1;
            totalLowEmsY = 0; totalHighEmsY = 1;
            // The flags let the first spectrum of a kind replace the defaults instead of being
            // compared with them: a single spectrum from 300 to 500 nm gives an X range of 300 to
            // 500, not 200 to 800.
            bool bX = false, bAbs = false, bEms = false;
            foreach (Spectrum spec in SelectedSpectra)
            {
                if (!bX || spec.minX < totalLowX) totalLowX = spec.minX;
                if (!bX || spec.maxX > totalHighX) totalHighX = spec.maxX;
                bX = true;
                // Spectra of any other type widen only the X range.
                if (spec.SpecType == Constants.SPECTYPEabs || spec.SpecType == Constants.SPECTYPEempty)
                {
                    if (!bAbs || spec.minY < totalLowAbsY) totalLowAbsY = spec.minY;
                    if (!bAbs || spec.maxY > totalHighAbsY) totalHighAbsY = spec.maxY;
                    bAbs = true;
                }
                else if (spec.SpecType == Constants.SPECTYPEems)
                {
                    if (!bEms || spec.minY < totalLowEmsY) totalLowEmsY = spec.minY;
                    if (!bEms || spec.maxY > totalHighEmsY) totalHighEmsY = spec.maxY;
                    bEms = true;
                }
            }
        }

        public List<int> GetRelatedSpec(string name)
        {
            // Every index whose name matches exactly, with ordinal, case-sensitive comparison; the
            // list is empty when none matches.
            List<int> list = new List<int>();
            for (int i = 0; i < SelectedSpectra.Count; i++)
            {
                if (SelectedSpectra[i].cName == name)
                {
                    list.Add(i);
                }
            }
            return list;
        }

        public void DeleteOneSpectrum(int index)
        {
            int chkIdx;
            DeleteOneSpectrum(index, out chkIdx);
        }

        /// <summary>
        /// Returns the database point of the removed spectrum and, in chkIdx, the checkbox column
        /// it was added from.
        /// </summary>
        public Point DeleteOneSpectrum(int index, out int chkIdx)
        {
            // Reads the entries before removing them; an index out of range throws from the List
            // indexer before any list changes.
            Point pt = DBindex[index];
            chkIdx = checkBoxIndex[index];
            SelectedSpectra.RemoveAt(index);
            DBindex.RemoveAt(index);
            checkBoxIndex.RemoveAt(index);
            return pt;
        }

        public int GetRowIndex(Point pt, int chkIdx)
        {
            // Returns the first row whose database point and checkbox column both match; Point ==
            // compares X and Y.
            for (int i = 0; i < SelectedSpectra.Count; i++)
            {
                if (DBindex[i] == pt && checkBoxIndex[i] == chkIdx)
                {
                    return i;
                }
            }
            return -1;
        }

        public bool IsPictureDeleted()
        {
            // List.IndexOf compares points by their coordinates. A picIndex of (-1,-1) counts as
            // present whenever a listed spectrum was not added from a database.
            return DBindex.IndexOf(picIndex) < 0;
        }

        public Point GetLastDBindex()
        {
            // Scans from the end and skips entries with X < 0: for [(1,3), (-1,-1)] it returns
            // (1,3).
            for (int i = DBindex.Count - 1; i >= 0; i--)
            {
                if (DBindex[i].X >= 0)
                {
                    return DBindex[i];
                }
            }
            return new Point(-1, -1);
        }

        /// <summary>
        /// Forgets the spectra; the databases stay.
        /// </summary>
        public void Reset()
        {
            SelectedSpectra.Clear();
            DBindex.Clear();
            checkBoxIndex.Clear();
            currentSpecIndex = -1;
            picIndex = new Point(-1, -1);
            bClickedListdata = false;
            // Restarting the colors here is why the next spectrum loaded after a Reset gets the
            // first palette color.
            colorIndex = 0;
            CalculateRanges();
        }

        public void Clear()
        {
            // After this DatabaseIdx is 0, so StoreDatabaseInfo must run again before
            // LoadAllCompounds or LoadAllCompoundsNew, or LoadCompounds writes to slot -1 and
            // throws.
            Reset();
            dbFolders.Clear();
            dbPaths.Clear();
            dbTypeIndexes.Clear();
            dbRecords.Clear();
            DatabaseIdx = 0;
        }

        public void RestoreSpectra()
        {
            foreach (Spectrum spec in SelectedSpectra)
            {
                spec.RestoreSpectrum();
            }
        }

        public void NormalizeAllEMS()
        {
            foreach (Spectrum spec in SelectedSpectra)
            {
                // Selects by DataType, not by the SpecType that CalculateRanges uses.
                if (spec.DataType == Constants.SPECDATATYPEems)
                {
                    spec.NormalizeWavenumberUnitArea();
                }
            }
        }

        public void NormalizeAllEMSByQuantumYield(List<int> list, int start)
        {
            // list holds indexes into SelectedSpectra, as GetRelatedSpec returns them; entries
            // before start are skipped, so a start of 1 leaves the first listed spectrum as it is.
            for (int i = start; i < list.Count; i++)
            {
                SelectedSpectra[list[i]].NormalizeWavenumberQuantumYieldArea();
            }
        }

        /// <summary>
        /// Reads a data file of X (nm) and Y pairs, one a line, separated by a comma, tab or spaces;
        /// other lines are skipped. False when the file can't be read or holds no point.
        /// </summary>
        public bool LoadSpecData(string path, Spectrum spec)
        {
            string[] lines;
            try
            {
                // Any read failure, such as a missing file or denied access, gives false instead
                // of an exception.
                lines = File.ReadAllLines(path);
            }
            catch (Exception)
            {
                return false;
            }

            List<PointF> points = new List<PointF>();
            foreach (string line in lines)
            {
                // "300, 0.5" splits into two parts. A header, a line of three values or a line
                // with decimal commas such as "300,5 0,2" (four parts) is skipped; numbers are
                // read with "." as the decimal separator.
                string[] parts = line.Split(new char[] { ',', '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                float x, y;
                if (parts.Length == 2
                    && float.TryParse(parts[0], NumberStyles.Float, NumberFormatInfo.InvariantInfo, out x)
                    && float.TryParse(parts[1], NumberStyles.Float, NumberFormatInfo.InvariantInfo, out y))
                {
                    points.Add(new PointF(x, y));
                }
            }
            if (points.Count == 0)
            {
                return false;
            }

            // Sorting by X makes the first and last points the X limits set just below.
            points.Sort(delegate (PointF p1, PointF p2) { return p1.X.CompareTo(p2.X); });
            spec.m_pointArray = points;
            spec.minX = points[0].X;
            spec.maxX = points[points.Count - 1].X;
            spec.minY = points.Min(p => p.Y);
            spec.maxY = points.Max(p => p.Y);
            spec.cDataFile = path;
            // Each successful load takes the next palette color.
            spec.myColor = GetNextColor();
            // Also true for NaN. When no wavelength is set, the peak becomes the X of the first
            // point with the highest Y after sorting, so ties go to the shorter wavelength: a
            // maximum of 0.9 at 410 and at 420 nm gives 410.
            if (!(spec.fWavelength > 0))
            {
                spec.fWavelength = points.First(p => p.Y == spec.maxY).X;
            }
            return true;
        }

        ////////////////////////////////////////////////////////////////////////// Databases

        public int IsDatabaseOpened(string path)
        {
            // Returns a 0-based position (-1 when the path is not open), while the other database
            // methods take 1-based indexes. The paths must match exactly.
            return dbPaths.IndexOf(path);
        }

        public void StoreDatabaseInfo(string folder, string path, int filterIndex)
        {
            dbFolders.Add(folder);
            dbPaths.Add(path);
            dbTypeIndexes.Add(filterIndex);
            // An empty record list holds the slot until LoadCompounds fills it.
            dbRecords.Add(new List<DatabaseRecord>());
            // Equals the 1-based index of the database just added.
            DatabaseIdx = dbPaths.Count;
        }

        /// <summary>
        /// The open dialog's filter index the database was opened with: 1 spectra, 2 light source,
        /// 3 filter, 4 PMT.
        /// </summary>
        public int GetDBTypeIndex(int dbIdx)
        {
            // 0 for an index out of range.
            if (dbIdx < 1 || dbIdx > dbTypeIndexes.Count)
            {
                return 0;
            }
            return dbTypeIndexes[dbIdx - 1];
        }

        /// <summary>
        /// The older format names its records with "Name", the current one with "Compound".
        /// </summary>
        public int GetDatabaseType(string path)
        {
            // The first line whose key is either name key decides, and the current key is checked
            // first. A file with neither key counts as current, and a file that can't be read
            // throws.
            foreach (string line in File.ReadLines(path))
            {
                string key = SplitKey(line, out string value);
                if (key == Constants.DBCONST_Name_New)
                {
                    return (int)dbTypeIndex.NEWDB;
                }
                if (key == Constants.DBCONST_Name)
                {
                    return (int)dbTypeIndex.PHOTOCHEMCADv2;
                }
            }
            return (int)dbTypeIndex.NEWDB;
        }

        public bool IsDBinUse(int dbIdx)
        {
            // True when any listed spectrum came from database dbIdx.
            return DBindex.Any(p => p.X == dbIdx);
        }

        /// <summary>
        /// Later databases move down one, and so do the database indexes of their spectra.
        /// </summary>
        public void RemoveDB(int dbIdx)
        {
            // dbIdx is 1-based and must be between 1 and the count, or RemoveAt throws.
            dbFolders.RemoveAt(dbIdx - 1);
            dbPaths.RemoveAt(dbIdx - 1);
            dbTypeIndexes.RemoveAt(dbIdx - 1);
            dbRecords.RemoveAt(dbIdx - 1);
            // Becomes the new count, even when the database removed was not the one stored last.
            DatabaseIdx = dbPaths.Count;
            for (int i = 0; i < DBindex.Count; i++)
            {
                if (DBindex[i].X > dbIdx)
                {
                    // Example: removing database 2 of 3 turns a spectrum's point (3,5) into (2,5);
                    // points of database 1 stay as they are.
                    DBindex[i] = new Point(DBindex[i].X - 1, DBindex[i].Y);
                }
            }
            if (picIndex.X > dbIdx)
            {
                picIndex = new Point(picIndex.X - 1, picIndex.Y);
            }
        }

        /// <summary>
        /// Loads an older-format database; see LoadAllCompoundsNew.
        /// </summary>
        public List<string> LoadAllCompounds(string path, List<string> classes, List<string> avail)
        {
            // Uses the older name and file keys.
            return LoadCompounds(path, classes, avail, Constants.DBCONST_Name, Constants.DBCONST_File);
        }

        /// <summary>
        /// Returns the compound names, appends each record's class to classes and "a,e" to avail
        /// (1 where the record names an absorption / emission file), and keeps the records for the
        /// database stored last.
        /// </summary>
        public List<string> LoadAllCompoundsNew(string path, List<string> classes, List<string> avail)
        {
            return LoadCompounds(path, classes, avail, Constants.DBCONST_Name_New, Constants.DBCONST_File_New);
        }

        List<string> LoadCompounds(string path, List<string> classes, List<string> avail, string nameKey, string fileKey)
        {
            // ReadDatabase reads the file directly, so a missing file throws here; reloading a
            // database replaces the records in its slot.
            List<DatabaseRecord> records = ReadDatabase(path, nameKey);
            dbRecords[DatabaseIdx - 1] = records;
            List<string> names = new List<string>();
            foreach (DatabaseRecord rec in records)
            {
                // Each record starts at a nameKey line, so the name is present, though it may be
                // empty.
                names.Add(GetValue(rec.common, nameKey));
                classes.Add(GetValue(rec.common, Constants.DBCONST_Class));
                // A file value that is only blanks counts as none: a record with an absorption
                // file and no emission file adds "1,0".
                string a = GetValue(rec.abs, fileKey).Trim() != "" ? "1" : "0";
                string e = GetValue(rec.ems, fileKey).Trim() != "" ? "1" : "0";
                avail.Add(a + "," + e);
            }
            return names;
        }

        /// <summary>
        /// Both name keys are listed, so an old or a new name lands in common in either format.
        /// </summary>
        static readonly string[] recordKeys = new string[] { Constants.DBCONST_Name, Constants.DBCONST_Name_New,
            Constants.DBCONST_CASSI_New, Constants.DBCONST_Class, Constants.DBCONST_Structure, Constants.DBCONST_Notes };

        /// <summary>
        /// A record begins at its name key; a section line starts that section, and the record
        /// keys belong to the record wherever they stand.
        /// </summary>
        List<DatabaseRecord> ReadDatabase(string path, string nameKey)
        {
            List<DatabaseRecord> records = new List<DatabaseRecord>();
            DatabaseRecord rec = null;
            // Keys of a record that come before any section line go to the absorption section.
            bool emission = false;
            foreach (string line in File.ReadLines(path))
            {
                string value;
                string key = SplitKey(line, out value);
                // Section lines are matched by their key, so a bare marker line and one with "="
                // both switch the section.
                if (key == Constants.DBCONST_Absorption)
                {
                    emission = false;
                    continue;
                }
                if (key == Constants.DBCONST_Emission)
                {
                    emission = true;
                    continue;
                }
                // Skips blank lines and lines that start with "=".
                if (key == "")
                {
                    continue;
                }
                // The emission flag is not reset here, so a record's keys before its first section
                // line go to whichever section was set last.
                if (key == nameKey)
                {
                    rec = new DatabaseRecord();
                    records.Add(rec);
                }
                // Lines before the first name key belong to no record and are dropped.
                if (rec == null)
                {
                    continue;
                }
                if (recordKeys.Contains(key))
                {
                    // A repeated key keeps its last value.
                    rec.common[key] = value;
                }
                else if (emission)
                {
                    rec.ems[key] = value;
                }
                else
                {
                    rec.abs[key] = value;
                }
            }
            return records;
        }

        static string SplitKey(string line, out string value)
        {
            // Splits at the first "=", so the value may contain "=": "File = a=b.txt" gives the
            // key "File" and the value "a=b.txt".
            int pos = line.IndexOf('=');
            if (pos < 0)
            {
                value = "";
                // A line without "=" is all key, with an empty value.
                return line.Trim();
            }
            value = line.Substring(pos + 1).Trim();
            return line.Substring(0, pos).Trim();
        }

        static string GetValue(Dictionary<string, string> dict, string key)
        {
            string value;
            // A missing key reads as "", the same as an empty value.
            return dict.TryGetValue(key, out value) ? value : "";
        }

        static string GetValue(Dictionary<string, string> dict, string key, string oldKey)
        {
            string value = GetValue(dict, key);
            // Takes the current key first and falls back to the older one when the current value
            // is empty or absent.
            return value != "" ? value : GetValue(dict, oldKey);
        }

        DatabaseRecord GetRecord(int dbIdx, int recIdx)
        {
            // Both indexes are 1-based; null is returned when either is out of range, including
            // for a database whose records were never loaded.
            if (dbIdx < 1 || dbIdx > dbRecords.Count || recIdx < 1 || recIdx > dbRecords[dbIdx - 1].Count)
            {
                return null;
            }
            return dbRecords[dbIdx - 1][recIdx - 1];
        }

        static float GetFloat(Dictionary<string, string> dict, string key, string oldKey)
        {
            float f;
            // A missing or unparsable value gives 0.
            return float.TryParse(GetValue(dict, key, oldKey), NumberStyles.Float, NumberFormatInfo.InvariantInfo, out f) ? f : 0;
        }

        /// <summary>
        /// Fills the spectrum's record fields from the database record and returns the full path
        /// of its data file, or "" when the record names none. Emission and light-source spectra
        /// read the emission section, the others the absorption section.
        /// </summary>
        public string GetDataFile(int dbIdx, int recIdx, string type, Spectrum spec)
        {
            DatabaseRecord rec = GetRecord(dbIdx, recIdx);
            if (rec == null)
            {
                return "";
            }
            // Light-source data is read from the emission section.
            Dictionary<string, string> section = (type == Constants.SPECDATATYPEems || type == Constants.SPECDATATYPElightScr) ? rec.ems : rec.abs;

            spec.cName = GetValue(rec.common, Constants.DBCONST_Name_New, Constants.DBCONST_Name);
            string cas = GetValue(rec.common, Constants.DBCONST_CASSI_New);
            // Only the CAS number keeps its previous value when the record has none; the fields
            // below are overwritten even with "".
            if (cas != "")
            {
                spec.cCASSI = cas;
            }
            spec.cClass = GetValue(rec.common, Constants.DBCONST_Class);
            spec.cStructFile = GetValue(rec.common, Constants.DBCONST_Structure);
            spec.cNote = GetValue(rec.common, Constants.DBCONST_Notes);
            spec.cInstrument = GetValue(section, Constants.DBCONST_Instrument);
            spec.cSolvent = GetValue(section, Constants.DBCONST_Solvent);
            spec.cDate = GetValue(section, Constants.DBCONST_Date);
            spec.cInv = GetValue(section, Constants.DBCONST_InvNew, Constants.DBCONST_Inv);
            spec.cReference = GetValue(section, Constants.DBCONST_Reference);
            // A missing value becomes 0: OscillatorStrength then leaves its epsilon box empty, and
            // LoadSpecData replaces a 0 wavelength with the X of the highest point.
            spec.fEpsilon = GetFloat(section, Constants.DBCONST_Epsilon, Constants.DBCONST_Epsilon);
            spec.fWavelength = GetFloat(section, Constants.DBCONST_Wavelength, Constants.DBCONST_Wavelength);
            spec.fQuantumYield = GetFloat(section, Constants.DBCONST_QuantumYield_New, Constants.DBCONST_QuantumYield);

            string file = GetValue(section, Constants.DBCONST_File_New, Constants.DBCONST_File);
            if (file.Trim() == "")
            {
                return "";
            }
            // The file is resolved against the database's folder; Path.Combine returns the file
            // name alone when it is a rooted path.
            return Path.Combine(dbFolders[dbIdx - 1], file.Trim());
        }

        /// <summary>
        /// The structure picture's path, or "" when the record names none or the file is missing.
        /// </summary>
        public string GetStructurePicFile(int dbIdx, int recIdx)
        {
            DatabaseRecord rec = GetRecord(dbIdx, recIdx);
            if (rec == null)
            {
                return "";
            }
            string pic = GetValue(rec.common, Constants.DBCONST_Structure).Trim();
            if (pic == "")
            {
                return "";
            }
            string path = Path.Combine(dbFolders[dbIdx - 1], pic);
            // A named picture that is not on disk also gives "".
            return File.Exists(path) ? path : "";
        }

        /// <summary>
        /// Writes an older-format database with the current keys.
        /// </summary>
        public void ConvertDatabase(string oldPath, string newPath)
        {
            // Maps each older key to the current one; lines with any other key, and section lines,
            // are copied unchanged.
            Dictionary<string, string> newKeys = new Dictionary<string, string>
            {
                { Constants.DBCONST_Name, Constants.DBCONST_Name_New },
                { Constants.DBCONST_Inv, Constants.DBCONST_InvNew },
                { Constants.DBCONST_File, Constants.DBCONST_File_New },
                { Constants.DBCONST_QuantumYield, Constants.DBCONST_QuantumYield_New }
            };
            List<string> lines = new List<string>();
            foreach (string line in File.ReadLines(oldPath))
            {
                string value;
                string key = SplitKey(line, out value);
                if (newKeys.ContainsKey(key))
                {
                    // A renamed line is rebuilt as key, " = ", value, so its original spacing is
                    // not kept.
                    lines.Add(newKeys[key] + " = " + value);
                }
                else
                {
                    lines.Add(line);
                }
            }
            // Overwrites any file already at newPath.
            File.WriteAllLines(newPath, lines);
        }
    }
}
