/*
 * Integer codes for spectral x-axis units and intensity units, database column names, spectrum
 * type tags and table layouts, plus a struct describing a vertical line. Each table layout is a
 * comma-separated header string and a column-mode string, matched by position, with int constants
 * giving each column's index. The enums in the second namespace take their values from the
 * Constants codes, so an enum member and its code are the same int and cast both ways.
 */
using System;
using System.Drawing;

namespace PhotoChemCAD
{
    internal static class Constants
    {
        /// <summary>
        /// The x-axis unit codes run from 1 to 7 and the intensity codes below run from 8 to 15, so
        /// the two ranges never overlap.
        /// </summary>
        public const int SPECUNITwavelength = 1;
        public const int SPECUNITwavenumber = 2;
        public const int SPECUNITfrequency = 3;
        public const int SPECUNITeV = 4;
        public const int SPECUNITkcal = 5;
        public const int SPECUNITkk = 6;
        public const int SPECUNITkj = 7;
        public const int SPECINTENSITYUNITabs = 8;
        public const int SPECINTENSITYUNITabsepsilon = 9;
        public const int SPECINTENSITYUNITabslogepsilon = 10;
        public const int SPECINTENSITYUNITemsfluorescence = 11;
        public const int SPECINTENSITYUNITemsintensity = 12;
        public const int SPECINTENSITYUNITelsirradiance = 13;
        public const int SPECINTENSITYUNITprimaryunitscale = 14;
        public const int SPECINTENSITYUNITsecondaryunitscale = 15;


        public const string DBCONST_Abs = "Absorption";
        /// <summary>
        /// This is the same word as DBCONST_Abs in square brackets, the form Access and SQL Server
        /// use to quote an identifier.
        /// </summary>
        public const string DBCONST_Absorption = "[Absorption]";
        public const string DBCONST_Name = "Name";
        public const string DBCONST_Name_New = "Compound";
        public const string DBCONST_CASSI_New = "CAS #";
        public const string DBCONST_Class = "Class";
        public const string DBCONST_Instrument = "Instrument";
        public const string DBCONST_Solvent = "Solvent";
        public const string DBCONST_Epsilon = "Epsilon";
        public const string DBCONST_Wavelength = "Wavelength";
        public const string DBCONST_Reference = "Reference";
        public const string DBCONST_Date = "Date";
        public const string DBCONST_File = "File";
        public const string DBCONST_File_New = "Data File";
        public const string DBCONST_Inv = "Inv";
        public const string DBCONST_InvNew = "Investigator";
        public const string DBCONST_Structure = "Structure";
        public const string DBCONST_Ems = "Emission";
        public const string DBCONST_Emission = "[Emission]";
        public const string DBCONST_QuantumYield = "QuantumYield";
        public const string DBCONST_QuantumYield_New = "Quantum Yield";
        public const string DBCONST_Notes = "Notes";

        public const string SPECTYPEabs = "Abs";
        public const string SPECTYPEems = "Ems";
        public const string SPECTYPEempty = "Empty";

        /// <summary>
        /// The values 1001 and 1002 lie outside the unit code range of 1 to 15.
        /// </summary>
        public const int OLDDB = 1001;
        public const int NEWDB = 1002;

        public const string SPECDATATYPEabs = "Abs";
        public const string SPECDATATYPEems = "Ems";
        public const string SPECDATATYPElightScr = "Els";
        public const string SPECDATATYPEFilter = "Fil";
        public const string SPECDATATYPEPMT = "PMT";

        public const string filterHeader = "My Filter";
        public const string emptyData = "Empty";
    }

    internal static class TableTemplate
    {
        /// <summary>
        /// These are the column-mode numbers that fill the comma-separated colmode strings, one
        /// number per header name.
        /// </summary>
        public const int NOCOLSORT = 0;
        public const int COLCLICK = 1;  // Allow the click and the program use the click to sort
        public const int ALLOWCOLSORT = 2; // Allow user to click to sort
        public const int COLHIDEN = 3; // Not diplay the column

        /// <summary>
        /// Example of matching by position: under DBcolmode "2,0,0,3,3,3,3" the user can sort
        /// Compound, Abs and Ems are shown without sorting, and DBIdx through Order are hidden.
        /// DBLightSourcecolmode differs only in hiding Abs, and DBFilterOrPMTcolmode only in hiding
        /// Ems.
        /// </summary>
        public const string DBheader = "Compound,Abs,Ems,DBIdx,DBRecordIdx,Class,Order";
        public const string DBcolmode = "2,0,0,3,3,3,3";
        public const string DBLightSourcecolmode = "2,3,0,3,3,3,3";
        public const string DBFilterOrPMTcolmode = "2,0,3,3,3,3,3";
        // For ordered list
        public const int DBcompound = 0;
        /// <summary>
        /// Together with DBcompound at 0, these are the positions of the names in DBheader.
        /// </summary>
        public const int DBabs = 1;
        public const int DBems = 2;
        public const int DBIdx = 3; // Used to store the column index
        public const int DBRecordIdx = 4;  // Record Index
        public const int DBClassIdx = 5; // Classindex
        public const int DBOrderIdx = 6;

        public const string SPECHeader = "Data,Compound,Type,λ (nm),Ɛ or Φf,Solvent";
        public const string SPECColmode = "0,0,0,0,0";
        /// <summary>
        /// These indexes match the order of the names in SPECHeader.
        /// </summary>
        public const int SPECdata = 0;
        public const int SPECcompound = 1;
        public const int SPECtype = 2;
        public const int SPECwavelength = 3;
        public const int SPECepsilonOrQY = 4;
        public const int SPECsolvent = 5;

        /// <summary>
        /// DATAColmode hides the third column, leaving only the parameter and value columns
        /// visible.
        /// </summary>
        public const string DATAHeader = "Paramater,Value,Varible";
        public const string DATAColmode = "0,0,3";
        public const int DATAParam = 0;
        public const int DATAValue = 1;
        public const int DATAVariable = 2;
    }
    /// <summary>
    /// A plain value struct with no constructor, so assigning it copies every field. A default
    /// instance has zero floats, Color.Empty and a null type.
    /// </summary>
    public struct VerticalLine
    {
        public float peak;
        public float heigth;
        public float width;
        public Color color;
        public float thickness;
        public string type;
    }
}

namespace PhotoChemCAD
{
    /// <summary>
    /// The unit and intensity codes of Constants as enums, so a settings index, a spectrum's unit
    /// type and these members all take the same int.
    /// </summary>
    public static class PLTCConstants
    {
        /// <summary>
        /// For example, (int)xUnitTypes.WAVENUMBER is 2, which equals Constants.SPECUNITwavenumber.
        /// </summary>
        public enum xUnitTypes
        {
            WAVELENGTH = Constants.SPECUNITwavelength,
            WAVENUMBER = Constants.SPECUNITwavenumber,
            FREQUENCY = Constants.SPECUNITfrequency,
            ELECTRONVOLT = Constants.SPECUNITeV,
            KILOCALORIEMOL = Constants.SPECUNITkcal,
            AU = Constants.SPECUNITkk,
            KILOJOULEMOL = Constants.SPECUNITkj
        }

        /// <summary>
        /// Only six of the eight intensity codes have a member here. Codes 12 and 13 have none, so
        /// casting 12 gives an unnamed enum value.
        /// </summary>
        public enum yUnitTypes
        {
            RAW_INTENSITY = Constants.SPECINTENSITYUNITabs,
            EPSILON = Constants.SPECINTENSITYUNITabsepsilon,
            LOG10_INTENSITY = Constants.SPECINTENSITYUNITabslogepsilon,
            A2EPSILON = Constants.SPECINTENSITYUNITemsfluorescence,
            NORMALIZED_INTENSITY = Constants.SPECINTENSITYUNITprimaryunitscale,
            NORMALIZED_EPSILON = Constants.SPECINTENSITYUNITsecondaryunitscale
        }
    }

    public enum zaxisEMSscale
    {
        /// <summary>
        /// This member has the same value, 9, as yUnitTypes.EPSILON.
        /// </summary>
        photonsPerNmStr = Constants.SPECINTENSITYUNITabsepsilon
    }

    /// <summary>
    /// The values GetDatabaseType returns for the older and the current database format.
    /// </summary>
    public enum dbTypeIndex
    {
        /// <summary>
        /// Each of these values equals the matching Constants code, either 1001 or 1002.
        /// </summary>
        PHOTOCHEMCADv2 = Constants.OLDDB,
        NEWDB = Constants.NEWDB
    }
}
