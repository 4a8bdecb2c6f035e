/*
 * Parses one button or parameter definition from an XML element into read-only values: ID, name,
 * description, a hex select code, an access string from a ModBus field, and either an SDO index
 * and subindex or a PDO number and data pattern, plus a type and a tooltip. Missing optional
 * elements fall back to defaults such as -1, 0xffff or an empty string. GetSDOIndex turns the
 * parsed address into an SDOIndex, and ToString gives a one-line label.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;

namespace CanMonitor
{
    public class PbCmdParam
    {
        int _id;
        string _name, _description;
        ushort _select;
        ushort _Index;
        byte _SubIndex;
        string _access;
        int _dataPattern;
        string _type;
        string _toolTip;
        /// <summary>
        /// Raw CanOpen text, used only by ToString; it stays null when there is no CanOpen element.
        /// </summary>
        string ParamText;
        bool isPDO;

        public int Id
        {
            get
            {
                return _id;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
        }

        public ushort Select
        {
            get
            {
                return _select;
            }
        }

        public string Access
        {
            get
            {
                return _access;
            }
        }

        public ushort Index
        {
            get
            {
                return _Index;
            }
        }
        public byte SubIndex
        {
            get
            {
                return _SubIndex;
            }
        }

        public int DataPattern
        {
            get
            {
                return _dataPattern;
            }
        }

        public string Type
        {
            get
            {
                return _type;
            }
        }

        public string ToolTip
        {
            get
            {
                return _toolTip;
            }
        }

        public bool IsPDO
        {
            get
            {
                return isPDO;
            }
        }

        public SDOIndex GetSDOIndex()
        {
            return new SDOIndex(_Index, _SubIndex);
        }

        public SDOIndex GetSDOIndex(int SubAddr)
        {
            SDOIndex sdoi;
            // Indices from 0x2100 up to, but not including, 0x3000 are offset by
            // SubAddr. For example, Index 0x2100 with SubAddr 3 gives 0x2103, while any other
            // index is returned unchanged.
            if (_Index >= 0x2100 && _Index < 0x3000)
            {
                sdoi = new SDOIndex((ushort)(_Index + SubAddr), _SubIndex);
            }
            else
            {
                sdoi = new SDOIndex(_Index, _SubIndex);
            }
            return sdoi;
        }

        public PbCmdParam(XmlNode btParams)
        {
            String[] pbx;
            XmlNode paramItem;

            paramItem = btParams["ID"];
            if (paramItem == null)
            {
                _id = -1;
            }
            else
            {
                // Int32.Parse throws on non-numeric text, so only a missing ID falls back to -1.
                _id = Int32.Parse(paramItem.InnerText);
            }
            // Name is required: without it the indexer returns null and reading InnerText throws.
            _name = btParams["Name"].InnerText;
            paramItem = btParams["Description"];
            if (paramItem == null)
            {
                _description = "";
            }
            else
            {
                _description = paramItem.InnerText;
            }
            paramItem = btParams["Select"];
            if (paramItem == null)
            {
                _select = 0xffff;
            }
            else
            {
                // Only the first comma-separated field is used, parsed as hex, so "1A,3" gives
                // 0x1A.
                pbx = paramItem.InnerText.Split(',');
                _select = UInt16.Parse(pbx[0], NumberStyles.HexNumber);
            }
            _access = "";
            _dataPattern = 0;
            paramItem = btParams["ModBus"];
            if (paramItem != null)
            {
                // Access is the third comma field, so "100,2,RW" gives RW. With fewer fields
                // Access stays empty.
                pbx = paramItem.InnerText.Split(',');
                if (pbx.Length > 2)
                {
                    _access = pbx[2];
                }
            }

            // Without a CanOpen element, Index and SubIndex stay 0 and IsPDO is false.
            paramItem = btParams["CanOpen"];
            if (paramItem != null)
            {
                ParamText = paramItem.InnerText;
                isPDO = false;
                // The search ignores case, and the upper- and lower-cased copies keep the same
                // positions as the original. Example: "SDO2100sub01" gives pos 0 and subpos 7, so
                // Index comes from "2100" (0x2100) and SubIndex from "01" (1).
                int pos = paramItem.InnerText.ToUpper().IndexOf("SDO");
                if (pos >= 0)
                {
                    int subpos = paramItem.InnerText.ToLower().IndexOf("sub");
                    if (subpos > pos + 3)
                    {
                        _Index = UInt16.Parse(paramItem.InnerText.Substring(pos + 3, subpos - (pos + 3)), System.Globalization.NumberStyles.HexNumber);
                        _SubIndex = Byte.Parse(paramItem.InnerText.Substring(subpos + 3), System.Globalization.NumberStyles.HexNumber);
                    }
                    else
                    {
                        // Without "sub", everything after SDO is parsed as the index and SubIndex
                        // is 0. Any non-hex text there makes Parse throw.
                        _Index = UInt16.Parse(paramItem.InnerText.Substring(pos + 3), System.Globalization.NumberStyles.HexNumber);
                        _SubIndex = 0;
                    }
                }
                else
                {
                    // Any CanOpen text without SDO counts as PDO. Index 0xffff marks that there is
                    // no SDO address.
                    isPDO = true;
                    _Index = 0xffff;
                    pos = paramItem.InnerText.ToUpper().IndexOf("PDO");
                    // Example "TPDO1,FF": pos is 1 and the comma is at 5, so SubIndex holds the
                    // PDO number 1 and DataPattern becomes 0xFF. Without a comma after the number,
                    // both keep 0.
                    if (pos >= 0)
                    {
                        int pos1 = paramItem.InnerText.IndexOf(",");
                        if (pos1 > pos + 3)
                        {
                            _SubIndex = Byte.Parse(paramItem.InnerText.Substring(pos + 3, pos1 - (pos + 3)), System.Globalization.NumberStyles.HexNumber);
                            _dataPattern = Int32.Parse(paramItem.InnerText.Substring(pos1 + 1), System.Globalization.NumberStyles.HexNumber);
                        }

                    }
                }
            }
            paramItem = btParams["Type"];
            if (paramItem != null)
            {
                _type = btParams["Type"].InnerText;
            }
            else
            {
                _type = "";
            }
            paramItem = btParams["ToolTip"];
            if (paramItem != null)
            {
                _toolTip = paramItem.InnerText;
                if (_toolTip != null)
                {
                    StringBuilder sb = new StringBuilder();
                    String tip = btParams["ToolTip"].InnerText;
                    for (int i = 0; i < tip.Length; i++)
                    {
                        char k = tip[i];
                        // Each backslash becomes a line break, so "Line one\Line two" shows as two
                        // lines in the tooltip.
                        if (k == '\\')
                        {
                            sb.Append('\n');
                        }
                        else
                        {
                            sb.Append(k);
                        }
                    }
                    _toolTip = sb.ToString();
                }
                else
                {
                    _toolTip = "";
                }
            }
            else
            {
                _toolTip = "";
            }
        }

        public override string ToString()
        {
            // Gives, for example, "[05]  Start: SDO2100sub01". The ID is padded to two digits, and
            // a missing ID shows as [-01].
            StringBuilder sb = new StringBuilder("[" + _id.ToString("D2") + "]  ");
            sb.Append(_name);
            sb.Append(": ");
            sb.Append(ParamText);

            return sb.ToString();
        }

    }
}
