/*
 * Keeps an in-memory table of byte registers keyed by two-character hex address strings, and
 * converts it to and from compact hex strings. The constructor fills the table with fixed entries,
 * each with eight bit names listed from the _7 name down to the _0 name, then calls SetBitEnabled
 * and caches the total count. Incoming text made of four-character records (two address
 * characters, then two value characters) goes through SetVals into the registers, or through
 * SetFailDatas into a separate failure map. GetWriteStr, GetFileSaveStr and GetReadStr build
 * outgoing strings by walking the same dictionary. The current Define.T_LoginID decides the bit
 * masks, whether unknown addresses may be added, and the count that RegCnt reports.
 */
using System;
using System.Collections.Generic;
using PelneMex;

namespace UnitedUI
{
    /// <summary>
    /// One instance owns one register table. Datas and GetData hand out the stored CRegister
    /// objects themselves, so edits made by callers change this table directly.
    /// </summary>
    internal class CRegData
    {
        /// <summary>
        /// Subtracted from the cached total in GetDisRegCnt when the login is not admin.
        /// </summary>
        private int m_iAdminRegCnt = 0;
        /// <summary>
        /// Cached size of m_dicReg. The constructor, AddReg and SetVals set it from m_dicReg.Count
        /// after adding entries, and GetDisRegCnt and GetReadStr read this field instead of
        /// counting the dictionary.
        /// </summary>
        private int m_iTotalRegCnt = 0;
        /// <summary>
        /// Maps address to register. Keys are uppercase two-character hex strings such as "0A", and
        /// the dictionary's default comparison is ordinal and case-sensitive, so "0a" would be a
        /// different key.
        /// </summary>
        Dictionary<string, CRegister> m_dicReg = new Dictionary<string,CRegister>();
        /// <summary>
        /// Address-to-value pairs reported through SetFailDatas, kept apart from m_dicReg. A
        /// repeated address keeps only its last value, and Clear or ClearFailDatas empties the map.
        /// </summary>
        Dictionary<string, string> m_dicFailReg = new Dictionary<string, string>();

        /// <summary>
        /// Backing fields for OneByteAddr and OneByteVal. Both start null and are stored exactly as
        /// set.
        /// </summary>
        private string m_oneByteAddr = null;
        private string m_oneByteVal = null;

        /// <summary>
        /// Builds the fixed table of 89 entries, then applies the login-dependent masks and caches
        /// the count. SetBitEnabled must run after the entries exist, because it indexes eight of
        /// them directly and the indexer would throw KeyNotFoundException for a missing key.
        /// </summary>
        public CRegData()
        {
            // Each entry passes its address again as the first CRegister argument, the same string
            // as its key. Keep the two equal: lookups use the key, while the output strings print
            // Value.Addr. The second argument is "00" for every entry, and the eight strings that
            // follow run from the _7 name to the _0 name.
            m_dicReg["00"] = new CRegister(
                    "00",
                    "00",
                    false,
                    false,
                    true,
                    "EEPROM_SET1_7",
                    "EEPROM_SET1_6",
                    "EEPROM_SET1_5",
                    "EEPROM_SET1_4",
                    "EEPROM_SET1_3",
                    "EEPROM_SET1_2",
                    "EEPROM_SET1_1",
                    "EEPROM_SET1_0"
                );
            // Channel flags are listed with CH8_EN first and CH1_EN last, so channel numbers
            // descend in the same order as the bit names.
            m_dicReg["01"] = new CRegister(
                    "01",
                    "00",
                    false,
                    false,
                    false,
                    "CH8_EN",
                    "CH7_EN",
                    "CH6_EN",
                    "CH5_EN",
                    "CH4_EN",
                    "CH3_EN",
                    "CH2_EN",
                    "CH1_EN"
                );
            // Entries differ in their three Boolean arguments. The second is false for every
            // entry, and the third is true only for 00, 61 and 7F. The first varies from register
            // to register, so copy the flags from a neighbouring entry with care.
            m_dicReg["05"] = new CRegister(
                    "05",
                    "00",
                    true,
                    false,
                    false,
                    "DC_DIFF",
                    "SEN_TUNE_EN",
                    "tCLOCK_SEL",
                    "tCLOCK_OUT_EN",
                    "MICOM_SLEEP",
                    "MFM_2ND_OPT_1",
                    "MFM_2ND_OPT_0",
                    "TRI_SAW_SEL"
                );
            // Seven I2C_ID names are followed by WR_BIT in the last position.
            m_dicReg["06"] = new CRegister(
                    "06",
                    "00",
                    false,
                    false,
                    false,
                    "I2C_ID_6",
                    "I2C_ID_5",
                    "I2C_ID_4",
                    "I2C_ID_3",
                    "I2C_ID_2",
                    "I2C_ID_1",
                    "I2C_ID_0",
                    "WR_BIT"
                );
            // Registers 08 through 0D each pack two four-bit fields, with the higher-numbered MFM
            // pair first. For example, 08 names MFM_03_04 in the upper four positions and
            // MFM_01_02 in the lower four.
            m_dicReg["08"] = new CRegister(
                    "08",
                    "00",
                    true,
                    false,
                    false,
                    "MFM_03_04_3",
                    "MFM_03_04_2",
                    "MFM_03_04_1",
                    "MFM_03_04_0",
                    "MFM_01_02_3",
                    "MFM_01_02_2",
                    "MFM_01_02_1",
                    "MFM_01_02_0"
                );
            m_dicReg["09"] = new CRegister(
                    "09",
                    "00",
                    true,
                    false,
                    false,
                    "MFM_07_08_3",
                    "MFM_07_08_2",
                    "MFM_07_08_1",
                    "MFM_07_08_0",
                    "MFM_05_06_3",
                    "MFM_05_06_2",
                    "MFM_05_06_1",
                    "MFM_05_06_0"
                );
            m_dicReg["0A"] = new CRegister(
                    "0A",
                    "00",
                    true,
                    false,
                    false,
                    "MFM_11_12_3",
                    "MFM_11_12_2",
                    "MFM_11_12_1",
                    "MFM_11_12_0",
                    "MFM_09_10_3",
                    "MFM_09_10_2",
                    "MFM_09_10_1",
                    "MFM_09_10_0"
                );
            m_dicReg["0B"] = new CRegister(
                    "0B",
                    "00",
                    true,
                    false,
                    false,
                    "MFM_15_16_3",
                    "MFM_15_16_2",
                    "MFM_15_16_1",
                    "MFM_15_16_0",
                    "MFM_13_14_3",
                    "MFM_13_14_2",
                    "MFM_13_14_1",
                    "MFM_13_14_0"
                );
            m_dicReg["0C"] = new CRegister(
                    "0C",
                    "00",
                    true,
                    false,
                    false,
                    "MFM_19_20_3",
                    "MFM_19_20_2",
                    "MFM_19_20_1",
                    "MFM_19_20_0",
                    "MFM_17_18_3",
                    "MFM_17_18_2",
                    "MFM_17_18_1",
                    "MFM_17_18_0"
                );
            m_dicReg["0D"] = new CRegister(
                    "0D",
                    "00",
                    true,
                    false,
                    false,
                    "MFM_23_24_3",
                    "MFM_23_24_2",
                    "MFM_23_24_1",
                    "MFM_23_24_0",
                    "MFM_21_22_3",
                    "MFM_21_22_2",
                    "MFM_21_22_1",
                    "MFM_21_22_0"
                );
            // Here the upper four names are FDUTY instead of another MFM pair, and the MFM
            // sequence ends at MFM_25_26.
            m_dicReg["0E"] = new CRegister(
                    "0E",
                    "00",
                    true,
                    false,
                    false,
                    "FDUTY_3",
                    "FDUTY_2",
                    "FDUTY_1",
                    "FDUTY_0",
                    "MFM_25_26_3",
                    "MFM_25_26_2",
                    "MFM_25_26_1",
                    "MFM_25_26_0"
                );
            // Registers 0F, 10 and 11 each name one eight-bit field: LERR_PER, CUT_PER and
            // HERR_PER.
            m_dicReg["0F"] = new CRegister(
                    "0F",
                    "00",
                    true,
                    false,
                    false,
                    "LERR_PER_7",
                    "LERR_PER_6",
                    "LERR_PER_5",
                    "LERR_PER_4",
                    "LERR_PER_3",
                    "LERR_PER_2",
                    "LERR_PER_1",
                    "LERR_PER_0"
                );
            m_dicReg["10"] = new CRegister(
                    "10",
                    "00",
                    true,
                    false,
                    false,
                    "CUT_PER_7",
                    "CUT_PER_6",
                    "CUT_PER_5",
                    "CUT_PER_4",
                    "CUT_PER_3",
                    "CUT_PER_2",
                    "CUT_PER_1",
                    "CUT_PER_0"
                );
            m_dicReg["11"] = new CRegister(
                    "11",
                    "00",
                    true,
                    false,
                    false,
                    "HERR_PER_7",
                    "HERR_PER_6",
                    "HERR_PER_5",
                    "HERR_PER_4",
                    "HERR_PER_3",
                    "HERR_PER_2",
                    "HERR_PER_1",
                    "HERR_PER_0"
                );
            // Registers 12 to 15, 17 and 18 again split into two four-bit fields, while 16 between
            // them names a single eight-bit UP_HOLD_CNT field.
            m_dicReg["12"] = new CRegister(
                    "12",
                    "00",
                    true,
                    false,
                    false,
                    "HERR_CNT_3",
                    "HERR_CNT_2",
                    "HERR_CNT_1",
                    "HERR_CNT_0",
                    "LERR_CNT_3",
                    "LERR_CNT_2",
                    "LERR_CNT_1",
                    "LERR_CNT_0"
                );
            m_dicReg["13"] = new CRegister(
                    "13",
                    "00",
                    true,
                    false,
                    false,
                    "LOW_FILTER_3",
                    "LOW_FILTER_2",
                    "LOW_FILTER_1",
                    "LOW_FILTER_0",
                    "TOUCH_CNT_3",
                    "TOUCH_CNT_2",
                    "TOUCH_CNT_1",
                    "TOUCH_CNT_0"
                );
            m_dicReg["14"] = new CRegister(
                    "14",
                    "00",
                    true,
                    false,
                    false,
                    "CUT_CNT_3",
                    "CUT_CNT_2",
                    "CUT_CNT_1",
                    "CUT_CNT_0",
                    "CUT_CH_CNT_3",
                    "CUT_CH_CNT_2",
                    "CUT_CH_CNT_1",
                    "CUT_CH_CNT_0"
                );
            m_dicReg["15"] = new CRegister(
                    "15",
                    "00",
                    true,
                    false,
                    false,
                    "MFM_UP_CNT_3",
                    "MFM_UP_CNT_2",
                    "MFM_UP_CNT_1",
                    "MFM_UP_CNT_0",
                    "MFM_UP_CH_CNT_3",
                    "MFM_UP_CH_CNT_2",
                    "MFM_UP_CH_CNT_1",
                    "MFM_UP_CH_CNT_0"
                );
            m_dicReg["16"] = new CRegister(
                    "16",
                    "00",
                    true,
                    false,
                    false,
                    "UP_HOLD_CNT_7",
                    "UP_HOLD_CNT_6",
                    "UP_HOLD_CNT_5",
                    "UP_HOLD_CNT_4",
                    "UP_HOLD_CNT_3",
                    "UP_HOLD_CNT_2",
                    "UP_HOLD_CNT_1",
                    "UP_HOLD_CNT_0"   
                );
            m_dicReg["17"] = new CRegister(
                    "17",
                    "00",
                    true,
                    false,
                    false,
                    "DOWN_CNT_3",
                    "DOWN_CNT_2",
                    "DOWN_CNT_1",
                    "DOWN_CNT_0",
                    "DOWN_CH_CNT_3",
                    "DOWN_CH_CNT_2",
                    "DOWN_CH_CNT_1",
                    "DOWN_CH_CNT_0" 
                );
            m_dicReg["18"] = new CRegister(
                    "18",
                    "00",
                    true,
                    false,
                    false,
                    "CS_FILTER_3",
                    "CS_FILTER_2",
                    "CS_FILTER_1",
                    "CS_FILTER_0",
                    "CS_TOUCH_CNT_3",
                    "CS_TOUCH_CNT_2",
                    "CS_TOUCH_CNT_1",
                    "CS_TOUCH_CNT_0" 
                );
            // Mixed layout: four single-bit names in the upper half and a four-bit CUT_CAL_HTIME
            // field in the lower half.
            m_dicReg["19"] = new CRegister(
                    "19",
                    "00",
                    true,
                    false,
                    false,
                    "D2_DC_DIFF",
                    "D2_TCAL_HOLD",
                    "RF_EXP_TIME_FAST",
                    "CS_FILTER_EN",
                    "CUT_CAL_HTIME_3",
                    "CUT_CAL_HTIME_2",
                    "CUT_CAL_HTIME_1",
                    "CUT_CAL_HTIME_0"   
                );
            m_dicReg["1A"] = new CRegister(
                    "1A",
                    "00",
                    true,
                    false,
                    false,
                    "D2_COMP_OPT",
                    "DUMMY2_EN",
                    "MAX_PER_EN",
                    "INIT_BF_CAL_DIS",
                    "INI_BF_CAL_SPD_3",
                    "INI_BF_CAL_SPD_2",
                    "INI_BF_CAL_SPD_1",
                    "INI_BF_CAL_SPD_0"   
                );
            m_dicReg["1B"] = new CRegister(
                    "1B",
                    "00",
                    true,
                    false,
                    false,
                    "MAX_PERCENT_7",
                    "MAX_PERCENT_6",
                    "MAX_PERCENT_5",
                    "MAX_PERCENT_4",
                    "MAX_PERCENT_3",
                    "MAX_PERCENT_2",
                    "MAX_PERCENT_1",
                    "MAX_PERCENT_0"   
                );
            // Splits into one flag, a five-bit D2_CURR_CTRL field and a two-bit D2_CAP_CTRL field.
            m_dicReg["1C"] = new CRegister(
                    "1C",
                    "00",
                    true,
                    false,
                    false,
                    "D2_ERR_DISPLAY",
                    "D2_CURR_CTRL_4",
                    "D2_CURR_CTRL_3",
                    "D2_CURR_CTRL_2",
                    "D2_CURR_CTRL_1",
                    "D2_CURR_CTRL_0",
                    "D2_CAP_CTRL_1",
                    "D2_CAP_CTRL_0"   
                );
            // Channel selects are listed from D2_CH7_SEL down to D2_CH0_SEL. They are numbered
            // from 0 here, while 01, 2B and 2C number channels from 1.
            m_dicReg["1D"] = new CRegister(
                    "1D",
                    "00",
                    true,
                    false,
                    false,
                    "D2_CH7_SEL",
                    "D2_CH6_SEL",
                    "D2_CH5_SEL",
                    "D2_CH4_SEL",
                    "D2_CH3_SEL",
                    "D2_CH2_SEL",
                    "D2_CH1_SEL",
                    "D2_CH0_SEL"   
                );
            m_dicReg["1E"] = new CRegister(
                    "1E",
                    "00",
                    true,
                    false,
                    false,
                    "D2_PERCENT_7",
                    "D2_PERCENT_6",
                    "D2_PERCENT_5",
                    "D2_PERCENT_4",
                    "D2_PERCENT_3",
                    "D2_PERCENT_2",
                    "D2_PERCENT_1",
                    "D2_PERCENT_0"   
                );
            m_dicReg["1F"] = new CRegister(
                    "1F",
                    "00",
                    true,
                    false,
                    false,
                    "D2_CAL_HTIME_3",
                    "D2_CAL_HTIME_2",
                    "D2_CAL_HTIME_1",
                    "D2_CAL_HTIME_0",
                    "D2_MFM_CNT_OPT3",
                    "D2_MFM_CNT_OPT2",
                    "D2_MFM_CNT_OPT1",
                    "D2_MFM_CNT_OPT0"   
                );
            // A single flag sits above a seven-bit D2_EXP_TIME field, the same layout register 35
            // uses for RF_EXP_TIME.
            m_dicReg["20"] = new CRegister(
                    "20",
                    "00",
                    true,
                    false,
                    false,
                    "D2_EXP_TIME_FAST",
                    "D2_EXP_TIME_6",
                    "D2_EXP_TIME_5",
                    "D2_EXP_TIME_4",
                    "D2_EXP_TIME_3",
                    "D2_EXP_TIME_2",
                    "D2_EXP_TIME_1",
                    "D2_EXP_TIME_0"   
                );
            m_dicReg["21"] = new CRegister(
                    "21",
                    "00",
                    true,
                    false,
                    false,
                    "DUMMY_FDUTY_3",
                    "DUMMY_FDUTY_2",
                    "DUMMY_FDUTY_1",
                    "DUMMY_FDUTY_0",
                    "SENSE_FDUTY_3",
                    "SENSE_FDUTY_2",
                    "SENSE_FDUTY_1",
                    "SENSE_FDUTY_0"   
                );
            // The third name is empty, and SetBitEnabled sets that same position false for
            // non-admin logins. Bits 9 and 8 of SCALE_LLEVEL are named here, with bits 7 to 0 in
            // register 26. SCALE_LMFM_SEL bits 12 to 8 are here and continue as bits 7 to 0 in
            // register 23.
            m_dicReg["22"] = new CRegister(
                    "22",
                    "00",
                    true,
                    false,
                    false,
                    "SCALE_LLEVEL_9",
                    "SCALE_LLEVEL_8",
                    "",
                    "SCALE_LMFM_SEL12",
                    "SCALE_LMFM_SEL11",
                    "SCALE_LMFM_SEL10",
                    "SCALE_LMFM_SEL9",
                    "SCALE_LMFM_SEL8"   
                );
            m_dicReg["23"] = new CRegister(
                    "23",
                    "00",
                    true,
                    false,
                    false,
                    "SCALE_LMFM_SEL7",
                    "SCALE_LMFM_SEL6",
                    "SCALE_LMFM_SEL5",
                    "SCALE_LMFM_SEL4",
                    "SCALE_LMFM_SEL3",
                    "SCALE_LMFM_SEL2",
                    "SCALE_LMFM_SEL1",
                    "SCALE_LMFM_SEL0"   
                );
            // Same split as 22, for the high side: SCALE_HLEVEL bits 9 and 8 are here with the
            // rest in 27, and SCALE_HMFM_SEL bits 12 to 8 are here with the rest in 25. The empty
            // third name again matches a false mask entry.
            m_dicReg["24"] = new CRegister(
                    "24",
                    "00",
                    true,
                    false,
                    false,
                    "SCALE_HLEVEL_9",
                    "SCALE_HLEVEL_8",
                    "",
                    "SCALE_HMFM_SEL12",
                    "SCALE_HMFM_SEL11",
                    "SCALE_HMFM_SEL10",
                    "SCALE_HMFM_SEL9",
                    "SCALE_HMFM_SEL8"
                );
            m_dicReg["25"] = new CRegister(
                    "25",
                    "00",
                    true,
                    false,
                    false,
                    "SCALE_HMFM_SEL7",
                    "SCALE_HMFM_SEL6",
                    "SCALE_HMFM_SEL5",
                    "SCALE_HMFM_SEL4",
                    "SCALE_HMFM_SEL3",
                    "SCALE_HMFM_SEL2",
                    "SCALE_HMFM_SEL1",
                    "SCALE_HMFM_SEL0"   
                );
            m_dicReg["26"] = new CRegister(
                    "26",
                    "00",
                    true,
                    false,
                    false,
                    "SCALE_LLEVEL_7",
                    "SCALE_LLEVEL_6",
                    "SCALE_LLEVEL_5",
                    "SCALE_LLEVEL_4",
                    "SCALE_LLEVEL_3",
                    "SCALE_LLEVEL_2",
                    "SCALE_LLEVEL_1",
                    "SCALE_LLEVEL_0"   
                );
            m_dicReg["27"] = new CRegister(
                    "27",
                    "00",
                    true,
                    false,
                    false,
                    "SCALE_HLEVEL_7",
                    "SCALE_HLEVEL_6",
                    "SCALE_HLEVEL_5",
                    "SCALE_HLEVEL_4",
                    "SCALE_HLEVEL_3",
                    "SCALE_HLEVEL_2",
                    "SCALE_HLEVEL_1",
                    "SCALE_HLEVEL_0"   
                );
            m_dicReg["28"] = new CRegister(
                    "28",
                    "00",
                    true,
                    false,
                    false,
                    "SCALED_LSENS_7",
                    "SCALED_LSENS_6",
                    "SCALED_LSENS_5",
                    "SCALED_LSENS_4",
                    "SCALED_LSENS_3",
                    "SCALED_LSENS_2",
                    "SCALED_LSENS_1",
                    "SCALED_LSENS_0"   
                );
            m_dicReg["29"] = new CRegister(
                    "29",
                    "00",
                    true,
                    false,
                    false,
                    "SCALED_HSENS_7",
                    "SCALED_HSENS_6",
                    "SCALED_HSENS_5",
                    "SCALED_HSENS_4",
                    "SCALED_HSENS_3",
                    "SCALED_HSENS_2",
                    "SCALED_HSENS_1",
                    "SCALED_HSENS_0"   
                );
            // Registers 2B and 2C hold one flag per channel, from CH8 in the first position down
            // to CH1 in the last.
            m_dicReg["2B"] = new CRegister(
                    "2B",
                    "00",
                    true,
                    false,
                    false,
                    "SCALE_LEN_CH8",
                    "SCALE_LEN_CH7",
                    "SCALE_LEN_CH6",
                    "SCALE_LEN_CH5",
                    "SCALE_LEN_CH4",
                    "SCALE_LEN_CH3",
                    "SCALE_LEN_CH2",
                    "SCALE_LEN_CH1"   
                );
            m_dicReg["2C"] = new CRegister(
                "2C",
                "00",
                true,
                false,
                false,
                "SCALE_HEN_CH8",
                "SCALE_HEN_CH7",
                "SCALE_HEN_CH6",
                "SCALE_HEN_CH5",
                "SCALE_HEN_CH4",
                "SCALE_HEN_CH3",
                "SCALE_HEN_CH2",
                "SCALE_HEN_CH1"   
                );
            // Splits into a three-bit INIT_CAL_OPT field, one flag, and two two-bit fields,
            // CLK_SEL and RB_SEL.
            m_dicReg["34"] = new CRegister(
                "34",
                "00",
                false,
                false,
                false,
                "INIT_CAL_OPT_2",
                "INIT_CAL_OPT_1",
                "INIT_CAL_OPT_0",
                "STS_CLR_EN",
                "CLK_SEL_1",
                "CLK_SEL_0",
                "RB_SEL_1",
                "RB_SEL_0"   
                );
            m_dicReg["35"] = new CRegister(
                "35",
                "00",
                true,
                false,
                false,
                "SEN_FAST_OPT",
                "RF_EXP_TIME_6",
                "RF_EXP_TIME_5",
                "RF_EXP_TIME_4",
                "RF_EXP_TIME_3",
                "RF_EXP_TIME_2",
                "RF_EXP_TIME_1",
                "RF_EXP_TIME_0"   
                );
            // Two three-bit fields, RESP_OFF_CTRL and RESP_CTRL, sit above the two flags BF_MODE
            // and SOFT_RST.
            m_dicReg["36"] = new CRegister(
                "36",
                "00",
                false,
                false,
                false,
                "RESP_OFF_CTRL_2",
                "RESP_OFF_CTRL_1",
                "RESP_OFF_CTRL_0",
                "RESP_CTRL_2",
                "RESP_CTRL_1",
                "RESP_CTRL_0",
                "BF_MODE",
                "SOFT_RST"   
                );
            // A three-bit STATE_CNT field sits above a five-bit CAL_PRE_SCALER field.
            m_dicReg["37"] = new CRegister(
                "37",
                "00",
                false,
                false,
                false,
                "STATE_CNT_2",
                "STATE_CNT_1",
                "STATE_CNT_0",
                "CAL_PRE_SCALER_4",
                "CAL_PRE_SCALER_3",
                "CAL_PRE_SCALER_2",
                "CAL_PRE_SCALER_1",
                "CAL_PRE_SCALER_0"   
                );
            // Two flags, then a four-bit CAL_HOLD_TIME field, then two more flags.
            m_dicReg["38"] = new CRegister(
                "38",
                "00",
                false,
                false,
                false,
                "IMP_SEL",
                "SIN_MULTI_MODE",
                "CAL_HOLD_TIME_3",
                "CAL_HOLD_TIME_2",
                "CAL_HOLD_TIME_1",
                "CAL_HOLD_TIME_0",
                "PRESCALE_CLR",
                "CLK_OFF"   
                );

            // Registers 39 to 40 each name one eight-bit SENSITIVITY field, numbered 01 through 08
            // in address order.
            m_dicReg["39"] = new CRegister(
                "39",
                "00",
                false,
                false,
                false,
                "SENSITIVITY01_7",
                "SENSITIVITY01_6",
                "SENSITIVITY01_5",
                "SENSITIVITY01_4",
                "SENSITIVITY01_3",
                "SENSITIVITY01_2",
                "SENSITIVITY01_1",
                "SENSITIVITY01_0"   
                );
            m_dicReg["3A"] = new CRegister(
                "3A",
                "00",
                false,
                false,
                false,
                "SENSITIVITY02_7",
                "SENSITIVITY02_6",
                "SENSITIVITY02_5",
                "SENSITIVITY02_4",
                "SENSITIVITY02_3",
                "SENSITIVITY02_2",
                "SENSITIVITY02_1",
                "SENSITIVITY02_0"   
                );
            m_dicReg["3B"] = new CRegister(
                "3B",
                "00",
                false,
                false,
                false,
                "SENSITIVITY03_7",
                "SENSITIVITY03_6",
                "SENSITIVITY03_5",
                "SENSITIVITY03_4",
                "SENSITIVITY03_3",
                "SENSITIVITY03_2",
                "SENSITIVITY03_1",
                "SENSITIVITY03_0"   
                );
            m_dicReg["3C"] = new CRegister(
                "3C",
                "00",
                false,
                false,
                false,
                "SENSITIVITY04_7",
                "SENSITIVITY04_6",
                "SENSITIVITY04_5",
                "SENSITIVITY04_4",
                "SENSITIVITY04_3",
                "SENSITIVITY04_2",
                "SENSITIVITY04_1",
                "SENSITIVITY04_0"   
                );
            m_dicReg["3D"] = new CRegister(
                "3D",
                "00",
                false,
                false,
                false,
                "SENSITIVITY05_7",
                "SENSITIVITY05_6",
                "SENSITIVITY05_5",
                "SENSITIVITY05_4",
                "SENSITIVITY05_3",
                "SENSITIVITY05_2",
                "SENSITIVITY05_1",
                "SENSITIVITY05_0"   
                );
            m_dicReg["3E"] = new CRegister(
                "3E",
                "00",
                false,
                false,
                false,
                "SENSITIVITY06_7",
                "SENSITIVITY06_6",
                "SENSITIVITY06_5",
                "SENSITIVITY06_4",
                "SENSITIVITY06_3",
                "SENSITIVITY06_2",
                "SENSITIVITY06_1",
                "SENSITIVITY06_0"   
                );
            m_dicReg["3F"] = new CRegister(
                "3F",
                "00",
                false,
                false,
                false,
                "SENSITIVITY07_7",
                "SENSITIVITY07_6",
                "SENSITIVITY07_5",
                "SENSITIVITY07_4",
                "SENSITIVITY07_3",
                "SENSITIVITY07_2",
                "SENSITIVITY07_1",
                "SENSITIVITY07_0"   
                );
            m_dicReg["40"] = new CRegister(
                "40",
                "00",
                false,
                false,
                false,
                "SENSITIVITY08_7",
                "SENSITIVITY08_6",
                "SENSITIVITY08_5",
                "SENSITIVITY08_4",
                "SENSITIVITY08_3",
                "SENSITIVITY08_2",
                "SENSITIVITY08_1",
                "SENSITIVITY08_0"   
                );

            // Registers 41, 42 and 4C each pack four two-bit fields.
            m_dicReg["41"] = new CRegister(
                "41",
                "00",
                false,
                false,
                false,
                "RND_BF_UP_1",
                "RND_BF_UP_0",
                "RND_BF_DOWN_1",
                "RND_BF_DOWN_0",
                "SEN_BF_UP_1",
                "SEN_BF_UP_0",
                "SEN_BF_DOWN_1",
                "SEN_BF_DOWN_0"   
                );
            m_dicReg["42"] = new CRegister(
                "42",
                "00",
                false,
                false,
                false,
                "RND_BS_UP_1",
                "RND_BS_UP_0",
                "RND_BS_DOWN_1",
                "RND_BS_DOWN_0",
                "SEN_BS_UP_1",
                "SEN_BS_UP_0",
                "SEN_BS_DOWN_1",
                "SEN_BS_DOWN_0"   
                );
            // Registers 43 to 46 pack two four-bit PWN fields each, with the odd-numbered one
            // first. For example, 43 names D1 above D0.
            m_dicReg["43"] = new CRegister(
                "43",
                "00",
                false,
                false,
                false,
                "PWN_D1_3",
                "PWN_D1_2",
                "PWN_D1_1",
                "PWN_D1_0",
                "PWN_D0_3",
                "PWN_D0_2",
                "PWN_D0_1",
                "PWN_D0_0"   
                );
            m_dicReg["44"] = new CRegister(
                "44",
                "00",
                false,
                false,
                false,
                "PWN_D3_3",
                "PWN_D3_2",
                "PWN_D3_1",
                "PWN_D3_0",
                "PWN_D2_3",
                "PWN_D2_2",
                "PWN_D2_1",
                "PWN_D2_0"   
                );
            m_dicReg["45"] = new CRegister(
                "45",
                "00",
                false,
                false,
                false,
                "PWN_D5_3",
                "PWN_D5_2",
                "PWN_D5_1",
                "PWN_D5_0",
                "PWN_D4_3",
                "PWN_D4_2",
                "PWN_D4_1",
                "PWN_D4_0"   
                );
            m_dicReg["46"] = new CRegister(
                "46",
                "00",
                false,
                false,
                false,
                "PWN_D7_3",
                "PWN_D7_2",
                "PWN_D7_1",
                "PWN_D7_0",
                "PWN_D6_3",
                "PWN_D6_2",
                "PWN_D6_1",
                "PWN_D6_0"   
                );

            m_dicReg["47"] = new CRegister(
                "47",
                "00",
                true,
                false,
                false,
                "SENS_LOOP_7",
                "SENS_LOOP_6",
                "SENS_LOOP_5",
                "SENS_LOOP_4",
                "SENS_LOOP_3",
                "SENS_LOOP_2",
                "SENS_LOOP_1",
                "SENS_LOOP_0"   
                );
            // TUNE_SIGN sits above a seven-bit TUNED_SENS field.
            m_dicReg["48"] = new CRegister(
                "48",
                "00",
                true,
                false,
                false,
                "TUNE_SIGN",
                "TUNED_SENS_6",
                "TUNED_SENS_5",
                "TUNED_SENS_4",
                "TUNED_SENS_3",
                "TUNED_SENS_2",
                "TUNED_SENS_1",
                "TUNED_SENS_0"   
                );

            // The first four names are empty, and for non-admin logins SetBitEnabled sets exactly
            // these four positions false.
            m_dicReg["4A"] = new CRegister(
                "4A",
                "00",
                true,
                false,
                false,
                "",
                "",
                "",
                "",
                "LDO_CAP_CTRL3",
                "LDO_CAP_CTRL2",
                "LDO_CAP_CTRL1",
                "LDO_CAP_CTRL0"
                );
            // Empty names in the first and fifth positions separate two three-bit fields, matching
            // the two false entries SetBitEnabled gives 4B.
            m_dicReg["4B"] = new CRegister(
                "4B",
                "00",
                true,
                false,
                false,
                "",
                "INIT_CAL_D2_UP_2",
                "INIT_CAL_D2_UP_1",
                "INIT_CAL_D2_UP_0",
                "",
                "INIT_CAL_D2_DN_2",
                "INIT_CAL_D2_DN_1",
                "INIT_CAL_D2_DN_0"   
                );
            m_dicReg["4C"] = new CRegister(
                "4C",
                "00",
                true,
                false,
                false,
                "D2_BF_UP_1",
                "D2_BF_UP_0",
                "D2_BF_DOWN_1",
                "D2_BF_DOWN_0",
                "D2_BS_UP_1",
                "D2_BS_UP_0",
                "D2_BS_DOWN_1",
                "D2_BS_DOWN_0"   
                );

            m_dicReg["4F"] = new CRegister(
                "4F",
                "00",
                false,
                false,
                false,
                "PORT_MODE_7",
                "PORT_MODE_6",
                "PORT_MODE_5",
                "PORT_MODE_4",
                "PORT_MODE_3",
                "PORT_MODE_2",
                "PORT_MODE_1",
                "PORT_MODE_0"   
                );

            // The four upper names are empty, and the non-admin mask marks the same four positions
            // false.
            m_dicReg["58"] = new CRegister(
                "58",
                "00",
                true,
                false,
                false,
                "",
                "",
                "",
                "",
                "ETEST_RESULT",
                "ETEST_END",
                "EVERIFY_MODE",
                "ETEST_START"   
                );
            // Empty names are in the first, fifth and sixth positions, which are the false entries
            // of this register's non-admin mask.
            m_dicReg["59"] = new CRegister(
                "59",
                "00",
                true,
                false,
                false,
                "",
                "UP_TEST_STS",
                "DOWN_TEST_STS",
                "S_BS_TEST",
                "",
                "",
                "RAM_CHK_END",
                "RAM_CHK_START"   
                );
            m_dicReg["5A"] = new CRegister(
                "5A",
                "00",
                true,
                false,
                false,
                "RAM_CHK_DATA_7",
                "RAM_CHK_DATA_6",
                "RAM_CHK_DATA_5",
                "RAM_CHK_DATA_4",
                "RAM_CHK_DATA_3",
                "RAM_CHK_DATA_2",
                "RAM_CHK_DATA_1",
                "RAM_CHK_DATA_0"   
                );
            // Only the first position is unnamed, leaving a seven-bit EEPROM_ADDR field below it.
            m_dicReg["5F"] = new CRegister(
                "5F",
                "00",
                false,
                false,
                false,
                "",
                "EEPROM_ADDR_6",
                "EEPROM_ADDR_5",
                "EEPROM_ADDR_4",
                "EEPROM_ADDR_3",
                "EEPROM_ADDR_2",
                "EEPROM_ADDR_1",
                "EEPROM_ADDR_0"   
                );
            m_dicReg["60"] = new CRegister(
                "60",
                "00",
                false,
                false,
                false,
                "EEPROM_WR_DATA_7",
                "EEPROM_WR_DATA_6",
                "EEPROM_WR_DATA_5",
                "EEPROM_WR_DATA_4",
                "EEPROM_WR_DATA_3",
                "EEPROM_WR_DATA_2",
                "EEPROM_WR_DATA_1",
                "EEPROM_WR_DATA_0"   
                );
            // All eight names are present, yet SetBitEnabled gives this register an all-false mask
            // for non-admin logins. It is also one of the three entries whose third Boolean is
            // true.
            m_dicReg["61"] = new CRegister(
                "61",
                "00",
                false,
                false,
                true,
                "EEPROM_RD_DATA_7",
                "EEPROM_RD_DATA_6",
                "EEPROM_RD_DATA_5",
                "EEPROM_RD_DATA_4",
                "EEPROM_RD_DATA_3",
                "EEPROM_RD_DATA_2",
                "EEPROM_RD_DATA_1",
                "EEPROM_RD_DATA_0"   
                );
            // Splits into one flag, a four-bit CH_SEL field and a three-bit POR field.
            m_dicReg["62"] = new CRegister(
                "62",
                "00",
                false,
                false,
                false,
                "PER_RD_1CH",
                "CH_SEL_3",
                "CH_SEL_2",
                "CH_SEL_1",
                "CH_SEL_0",
                "POR_2",
                "POR_1",
                "POR_0"   
                );
            // Registers 6F to 7E name sixteen USR_SPEC_EROM bytes, numbered 1 to 16 in address
            // order. Only 6F passes false as the first Boolean.
            m_dicReg["6F"] = new CRegister(
                "6F",
                "00",
                false,
                false,
                false,
                "USR_SPEC_EROM1_7",
                "USR_SPEC_EROM1_6",
                "USR_SPEC_EROM1_5",
                "USR_SPEC_EROM1_4",
                "USR_SPEC_EROM1_3",
                "USR_SPEC_EROM1_2",
                "USR_SPEC_EROM1_1",
                "USR_SPEC_EROM1_0"   
                );
            m_dicReg["70"] = new CRegister(
                "70",
                "00",
                true,
                false,
                false,
                "USR_SPEC_EROM2_7",
                "USR_SPEC_EROM2_6",
                "USR_SPEC_EROM2_5",
                "USR_SPEC_EROM2_4",
                "USR_SPEC_EROM2_3",
                "USR_SPEC_EROM2_2",
                "USR_SPEC_EROM2_1",
                "USR_SPEC_EROM2_0"   
                );
            m_dicReg["71"] = new CRegister(
                "71",
                "00",
                true,
                false,
                false,
                "USR_SPEC_EROM3_7",
                "USR_SPEC_EROM3_6",
                "USR_SPEC_EROM3_5",
                "USR_SPEC_EROM3_4",
                "USR_SPEC_EROM3_3",
                "USR_SPEC_EROM3_2",
                "USR_SPEC_EROM3_1",
                "USR_SPEC_EROM3_0"   
                );
            m_dicReg["72"] = new CRegister(
                "72",
                "00",
                true,
                false,
                false,
                "USR_SPEC_EROM4_7",
                "USR_SPEC_EROM4_6",
                "USR_SPEC_EROM4_5",
                "USR_SPEC_EROM4_4",
                "USR_SPEC_EROM4_3",
                "USR_SPEC_EROM4_2",
                "USR_SPEC_EROM4_1",
                "USR_SPEC_EROM4_0"   
                );
            m_dicReg["73"] = new CRegister(
                "73",
                "00",
                true,
                false,
                false,
                "USR_SPEC_EROM5_7",
                "USR_SPEC_EROM5_6",
                "USR_SPEC_EROM5_5",
                "USR_SPEC_EROM5_4",
                "USR_SPEC_EROM5_3",
                "USR_SPEC_EROM5_2",
                "USR_SPEC_EROM5_1",
                "USR_SPEC_EROM5_0"   
                );
            m_dicReg["74"] = new CRegister(
                "74",
                "00",
                true,
                false,
                false,
                "USR_SPEC_EROM6_7",
                "USR_SPEC_EROM6_6",
                "USR_SPEC_EROM6_5",
                "USR_SPEC_EROM6_4",
                "USR_SPEC_EROM6_3",
                "USR_SPEC_EROM6_2",
                "USR_SPEC_EROM6_1",
                "USR_SPEC_EROM6_0"   
                );
            m_dicReg["75"] = new CRegister(
                "75",
                "00",
                true,
                false,
                false,
                "USR_SPEC_EROM7_7",
                "USR_SPEC_EROM7_6",
                "USR_SPEC_EROM7_5",
                "USR_SPEC_EROM7_4",
                "USR_SPEC_EROM7_3",
                "USR_SPEC_EROM7_2",
                "USR_SPEC_EROM7_1",
                "USR_SPEC_EROM7_0"   
                );
            m_dicReg["76"] = new CRegister(
                "76",
                "00",
                true,
                false,
                false,
                "USR_SPEC_EROM8_7",
                "USR_SPEC_EROM8_6",
                "USR_SPEC_EROM8_5",
                "USR_SPEC_EROM8_4",
                "USR_SPEC_EROM8_3",
                "USR_SPEC_EROM8_2",
                "USR_SPEC_EROM8_1",
                "USR_SPEC_EROM8_0"   
                );
            m_dicReg["77"] = new CRegister(
                "77",
                "00",
                true,
                false,
                false,
                "USR_SPEC_EROM9_7",
                "USR_SPEC_EROM9_6",
                "USR_SPEC_EROM9_5",
                "USR_SPEC_EROM9_4",
                "USR_SPEC_EROM9_3",
                "USR_SPEC_EROM9_2",
                "USR_SPEC_EROM9_1",
                "USR_SPEC_EROM9_0"   
                );
            m_dicReg["78"] = new CRegister(
                "78",
                "00",
                true,
                false,
                false,
                "USR_SPEC_EROM10_7",
                "USR_SPEC_EROM10_6",
                "USR_SPEC_EROM10_5",
                "USR_SPEC_EROM10_4",
                "USR_SPEC_EROM10_3",
                "USR_SPEC_EROM10_2",
                "USR_SPEC_EROM10_1",
                "USR_SPEC_EROM10_0"   
                );
            m_dicReg["79"] = new CRegister(
                "79",
                "00",
                true,
                false,
                false,
                "USR_SPEC_EROM11_7",
                "USR_SPEC_EROM11_6",
                "USR_SPEC_EROM11_5",
                "USR_SPEC_EROM11_4",
                "USR_SPEC_EROM11_3",
                "USR_SPEC_EROM11_2",
                "USR_SPEC_EROM11_1",
                "USR_SPEC_EROM11_0"   
                );
            m_dicReg["7A"] = new CRegister(
                "7A",
                "00",
                true,
                false,
                false,
                "USR_SPEC_EROM12_7",
                "USR_SPEC_EROM12_6",
                "USR_SPEC_EROM12_5",
                "USR_SPEC_EROM12_4",
                "USR_SPEC_EROM12_3",
                "USR_SPEC_EROM12_2",
                "USR_SPEC_EROM12_1",
                "USR_SPEC_EROM12_0"   
                );
            m_dicReg["7B"] = new CRegister(
                "7B",
                "00",
                true,
                false,
                false,
                "USR_SPEC_EROM13_7",
                "USR_SPEC_EROM13_6",
                "USR_SPEC_EROM13_5",
                "USR_SPEC_EROM13_4",
                "USR_SPEC_EROM13_3",
                "USR_SPEC_EROM13_2",
                "USR_SPEC_EROM13_1",
                "USR_SPEC_EROM13_0"   
                );
            m_dicReg["7C"] = new CRegister(
                "7C",
                "00",
                true,
                false,
                false,
                "USR_SPEC_EROM14_7",
                "USR_SPEC_EROM14_6",
                "USR_SPEC_EROM14_5",
                "USR_SPEC_EROM14_4",
                "USR_SPEC_EROM14_3",
                "USR_SPEC_EROM14_2",
                "USR_SPEC_EROM14_1",
                "USR_SPEC_EROM14_0"   
                );
            m_dicReg["7D"] = new CRegister(
                "7D",
                "00",
                true,
                false,
                false,
                "USR_SPEC_EROM15_7",
                "USR_SPEC_EROM15_6",
                "USR_SPEC_EROM15_5",
                "USR_SPEC_EROM15_4",
                "USR_SPEC_EROM15_3",
                "USR_SPEC_EROM15_2",
                "USR_SPEC_EROM15_1",
                "USR_SPEC_EROM15_0"   
                );
            m_dicReg["7E"] = new CRegister(
                "7E",
                "00",
                true,
                false,
                false,
                "USR_SPEC_EROM16_7",
                "USR_SPEC_EROM16_6",
                "USR_SPEC_EROM16_5",
                "USR_SPEC_EROM16_4",
                "USR_SPEC_EROM16_3",
                "USR_SPEC_EROM16_2",
                "USR_SPEC_EROM16_1",
                "USR_SPEC_EROM16_0"   
                );

            // The table ends with 7F, which mirrors 00: both pass false, false, true and name an
            // eight-bit EEPROM_SET field.
            m_dicReg["7F"] = new CRegister(
                "7F",
                "00",
                false,
                false,
                true,
                "EEPROM_SET2_7",
                "EEPROM_SET2_6",
                "EEPROM_SET2_5",
                "EEPROM_SET2_4",
                "EEPROM_SET2_3",
                "EEPROM_SET2_2",
                "EEPROM_SET2_1",
                "EEPROM_SET2_0"   
                );
            // Only replaces masks and adds no entries, so the count cached next is unaffected by
            // it.
            SetBitEnabled();
            // For this table the count is 89, which GetReadStr prints as "59".
            m_iTotalRegCnt = m_dicReg.Count;
        }

        /// <summary>
        /// Acts only when the login is not admin, replacing the BitEn arrays of eight registers;
        /// for an admin login it changes nothing and leaves whatever masks CRegister holds. Each
        /// array follows the order of the constructor's names. Every false entry, except those for
        /// 61, lines up with an empty name. Calling it again after the login changes to admin does
        /// not restore earlier masks.
        /// </summary>
        public void SetBitEnabled()
        {
            // 관리자용을 제외하고 ReadOlny 는 무조건 true;
            if (Define.T_LoginID != Define.LOGIN_ID.Admin)
            {
                // A new eight-element array is assigned on every call. Position 2 is false,
                // matching the empty third name of register 22.
                m_dicReg["22"].BitEn = new bool[] { true, true, false, true, true, true, true, true };
                m_dicReg["24"].BitEn = new bool[] { true, true, false, true, true, true, true, true };
                m_dicReg["4A"].BitEn = new bool[] { false, false, false, false, true, true, true, true };
                // Positions 0 and 4 are false, the two empty names in 4B's list.
                m_dicReg["4B"].BitEn = new bool[] { false, true, true, true, false, true, true, true };
                m_dicReg["58"].BitEn = new bool[] { false, false, false, false, true, true, true, true };
                // Positions 0, 4 and 5 are false, the three unnamed positions of register 59.
                m_dicReg["59"].BitEn = new bool[] { false, true, true, true, false, false, true, true };
                m_dicReg["5F"].BitEn = new bool[] { false, true, true, true, true, true, true, true };
                // Register 61 gets an all-false mask. The other arrays here only turn off unnamed
                // positions.
                m_dicReg["61"].BitEn = new bool[] { false, false, false, false, false, false, false, false };
            }
        }

        /// <summary>
        /// Resets every register's value to "00" through SetVal2 and then empties the failure map.
        /// The entries themselves stay, so RegCnt and the address list in GetReadStr are unchanged,
        /// and registers added by AddReg or SetVals remain in the table.
        /// </summary>
        public void Clear()
        {
            // Only values change inside the loop, so the dictionary is not modified while it is
            // enumerated.
            foreach (KeyValuePair<string, CRegister> kvp in m_dicReg)
            {
                kvp.Value.SetVal2("00");
            }
            ClearFailDatas();
        }
        /// <summary>
        /// Empties only the failure map; register values are left as they are.
        /// </summary>
        public void ClearFailDatas()
        {
            m_dicFailReg.Clear();
        }
        /// <summary>
        /// Adds a register with an empty value for an address not yet present, refreshes the cached
        /// total and returns true. For a duplicate it returns false and changes nothing. Unlike
        /// SetVals, it does not check the login, and a null address makes ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public bool AddReg(string addr)
        {
            if (m_dicReg.ContainsKey(addr)) return false;
            // Uses the two-argument CRegister constructor with an empty value string.
            m_dicReg.Add(addr, new CRegister(addr, ""));

            m_iTotalRegCnt = m_dicReg.Count;
            return true;
        }

        /// <summary>
        /// Counts the registers to show: the cached total for an admin login, otherwise the total
        /// minus m_iAdminRegCnt. Because it reads the cached total rather than m_dicReg.Count,
        /// entries added straight through Datas are not counted.
        /// </summary>
        public int GetDisRegCnt()
        {
            int iCnt = 0;

            if (Define.T_LoginID == Define.LOGIN_ID.Admin)
                iCnt = m_iTotalRegCnt;
            else
                iCnt = m_iTotalRegCnt - m_iAdminRegCnt;

            return iCnt;
        }

        /// <summary>
        /// Computed on every read, so it follows the current Define.T_LoginID rather than the login
        /// at construction.
        /// </summary>
        public int RegCnt
        {
            get
            {
                return GetDisRegCnt();
            }
        }

        /// <summary>
        /// Returns the live dictionary, not a copy. Changes to its CRegister objects change this
        /// table, and entries added or removed through it bypass the cached total that RegCnt and
        /// GetReadStr use.
        /// </summary>
        public Dictionary<string, CRegister> Datas
        {
            get
            {
                return m_dicReg;
            }
        }

        /// <summary>
        /// Also the live map that SetFailDatas fills. Clearing it through this property has the
        /// same effect as ClearFailDatas.
        /// </summary>
        public Dictionary<string, string> FailDatas
        {
            get
            {
                return m_dicFailReg;
            }
        }

        /// <summary>
        /// Plain storage with no validation; null until a caller sets it.
        /// </summary>
        public string OneByteAddr
        {
            get
            {
                return m_oneByteAddr;
            }
            set
            {
                m_oneByteAddr = value;
            }
        }

        /// <summary>
        /// Plain storage with no validation; null until a caller sets it.
        /// </summary>
        public string OneByteVal
        {
            get
            {
                return m_oneByteVal;
            }
            set
            {
                m_oneByteVal = value;
            }
        }

        /// <summary>
        /// Writes one existing register through CRegister.SetVal, whereas SetVals and Clear call
        /// SetVal2. An unknown address is ignored and nothing is added, whatever the login. A null
        /// address throws ArgumentNullException from ContainsKey.
        /// </summary>
        public void SetVal(string addr, string value)
        {
            if (!m_dicReg.ContainsKey(addr)) return;
            m_dicReg[addr].SetVal(value);
        }

        /// <summary>
        /// Parses cnt records of four characters each, two for the address and two for the value,
        /// and writes each through SetVal2. For example, cnt 2 with "011205A0" sets 01 to "12" from
        /// indexes 0 to 3 and 05 to "A0" from indexes 4 to 7. Characters beyond cnt*4 are ignored,
        /// and a cnt of zero or less does nothing.
        /// </summary>
        public void SetVals(int cnt, string data)
        {
            try
            {
                // Any exception ends the loop at the current record. Records already processed
                // stay applied.
                for (int i = 0; i < cnt;i++)
                {
                    // Substring throws ArgumentOutOfRangeException when data has fewer than cnt*4
                    // characters. For example, cnt 3 with an eight-character string fails on the
                    // third record's address at index 8.
                    string addr = data.Substring(i * 4, 2);
                    string value = data.Substring(i * 4 + 2, 2);

                    // An address not in the table is added only for an admin login. For any other
                    // login, the indexer on the SetVal2 step throws KeyNotFoundException, which
                    // the catch logs, and the loop stops there.
                    if (!m_dicReg.ContainsKey(addr))
                    {
                        if (Define.T_LoginID == Define.LOGIN_ID.Admin)
                        {
                            // The total is refreshed as AddReg does, so RegCnt and the count
                            // prefix of GetReadStr include the added register.
                            m_dicReg.Add(addr, new CRegister(addr, value));
                            m_iTotalRegCnt = m_dicReg.Count;
                        }
                    }
                    // For a register created just above, this writes the same value a second time,
                    // after the constructor already received it.
                    m_dicReg[addr].SetVal2(value);
                }
            }
            catch (Exception ex)
            {
                // CRegData does not override ToString, so the log line shows the type name, then
                // the count and the raw data string, and a second line holds the full exception.
                SystemLog.ERROUT(
                    string.Format("[{0}][SetVals({1},{2})]", ToString(), cnt, data)
                    );
                SystemLog.ERROUT(ex.ToString());
            }
        }

        /// <summary>
        /// Uses the same four-character record layout as SetVals, but writes into the failure map.
        /// Addresses need not exist in m_dicReg, the login is not checked, and earlier entries stay
        /// unless ClearFailDatas or Clear ran first. A short or null data string stops the loop
        /// with the earlier records kept.
        /// </summary>
        public void SetFailDatas(int cnt, string data)
        {
            try
            {
                for (int i = 0; i < cnt; i++)
                {
                    string addr = data.Substring(i * 4, 2);
                    string value = data.Substring(i * 4 + 2, 2);
                    // Indexer assignment rather than Add, so a repeated address overwrites the
                    // earlier value instead of throwing.
                    m_dicFailReg[addr] = value;
                }
            }
            catch (Exception ex)
            {
                // Logged in the same form as SetVals: type name, count and raw data, followed by
                // the exception text.
                SystemLog.ERROUT(
                    string.Format("[{0}][SetFailDatas({1},{2})]", ToString(), cnt, data)
                    );
                SystemLog.ERROUT(ex.ToString());
            }
        }

        /// <summary>
        /// Has three outcomes: null for a null or empty address; a new default CRegister for an
        /// address not in the table, which is not stored, so changes to it are lost; and otherwise
        /// the stored instance itself, whose changes do affect the table.
        /// </summary>
        public CRegister GetData(string addr)
        {
            if (addr == null || addr == "") return null;
            if (!m_dicReg.ContainsKey(addr)) return new CRegister();
            return m_dicReg[addr];
        }

        // Write 명령 시에 보존용 레지스터는 쓰지 않는다.
        public string GetWriteStr(bool writePreserveReg)
        {
            // Builds a two-digit hex count followed by address-and-value pairs. With
            // writePreserveReg true every register is included; otherwise registers whose Preserve
            // is true are skipped. For example, two included registers, 01 = 12 and 05 = A0, give
            // "02011205A0".
            int iCnt = 0;
            string sData = "";

            if (writePreserveReg)
            {
                foreach (KeyValuePair<string, CRegister> kvp in m_dicReg)
                {
                    iCnt++;
                    sData += string.Format("{0}{1}", kvp.Value.Addr, kvp.Value.Value);
                }
            }
            else
            {
                foreach (KeyValuePair<string, CRegister> kvp in m_dicReg)
                {
                    // Skipped registers are not counted, so in both branches the prefix equals the
                    // number of pairs that follow.
                    if (kvp.Value.Preserve) continue;
                    iCnt++;
                    sData += string.Format("{0}{1}", kvp.Value.Addr, kvp.Value.Value);
                }
            }

            // X2 sets only a minimum of two digits, so a count above 255 prints three digits; 89
            // prints as "59".
            return string.Format("{0}{1}",
                iCnt.ToString("X2"),
                sData);
        }
        /// <summary>
        /// Produces the same address-and-value pairs as GetWriteStr with every register included,
        /// but with no count prefix, so a reader must take the length from the string itself.
        /// </summary>
        public string GetFileSaveStr()
        {
            string sData = "";
            foreach (KeyValuePair<string, CRegister> kvp in m_dicReg)
            {
                sData += string.Format("{0}{1}", kvp.Value.Addr, kvp.Value.Value);
            }

            return sData;
        }
        /// <summary>
        /// The count prefix comes from m_iTotalRegCnt, which AddReg and SetVals refresh when they
        /// add a register.
        /// </summary>
        public string GetReadStr()
        {
            // Produces a count prefix and then addresses only, with no values. With just the
            // constructor's table this is "59" followed by 89 two-character addresses, 180
            // characters in all. Entries added through Datas appear in the list but not in the
            // prefix.
            string sData = string.Format("{0:X2}", m_iTotalRegCnt);

            // Addresses appear in the dictionary's enumeration order, the same walk GetWriteStr
            // and GetFileSaveStr use. While the table is unchanged, the strings line up register
            // for register.
            foreach (KeyValuePair<string, CRegister> kvp in m_dicReg)
            {
                sData += kvp.Value.Addr;
            }
            return sData;
        }

        /// <summary>
        /// Formats the failure map for display in enumeration order. For example, entries 05 = A0
        /// and 1C = 3F give "[05 : A0][1C : 3F]", and an empty map gives an empty string.
        /// </summary>
        public string GetFailDataStr()
        {
            string sData = "";
            foreach (KeyValuePair<string, string> kvp in m_dicFailReg)
            {
                sData += string.Format("[{0} : {1}]", kvp.Key, kvp.Value);
            }

            return sData;
        }

        /// <summary>
        /// Matches keys exactly and case-sensitively, so "0a" does not find "0A", and a null key
        /// throws ArgumentNullException.
        /// </summary>
        public bool CheckContainsKey(string keyStr)
        {
            return m_dicReg.ContainsKey(keyStr);
        }
    }
}
