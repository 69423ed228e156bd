/*
 * Stores a non-negative whole number too large for an int as three base-10000 digits: ThousandPart
 * holds the lowest four decimal digits, MillionPart the next four, and BillionPart everything
 * above. The MillionPart and ThousandPart setters normalize any value assigned to them, carrying
 * overflow upward and borrowing from the next part when the value is negative. Because of that,
 * Plus, Subtract and Multi only add, subtract or multiply part by part and let the setters fix the
 * digits. These methods and Divide change the instance and return it, while the operators first
 * copy the left operand through the MDec(MDec) constructor and leave both operands unchanged.
 */
using System;

partial class BlackMarket
{
    public class MDec
    {
        private bool _dispThousand=true;
        /// <summary>
        /// Top part, unbounded above. Its setter throws on a negative value, and that is how a
        /// result below zero surfaces, since every chain of borrows from the lower parts ends here.
        /// </summary>
        private int _billionPart = 0;
        public int BillionPart
        {
            get { return _billionPart; }
            set 
            {
                if (value >= 0)
                    _billionPart = value;
                else
                    throw new Exception("decimal can't be negative");
            }
        }
        private int _millionPart = 0;
        public int MillionPart
        {
            get { return _millionPart; }
            set
            {
                // Carry: assigning 12345 adds 1 to BillionPart and keeps 2345, and that recursive
                // assignment lands in the plain branch.
                if (value > 9999)
                {
                    BillionPart += value / 10000;
                    MillionPart = value % 10000;
                }
                else if (value < 0)
                {
                    // Borrow: -3 takes (3+9999)/10000 = 1 from BillionPart and stores 10000-3 =
                    // 9997, while -10000 borrows exactly 1 and stores 0.
                    value *= -1;
                    BillionPart -= (value + 9999) / 10000;
                    MillionPart = (value + 9999) / 10000 * 10000 - value;
                }
                else
                    _millionPart = value;
            }
        }
        private int _thousandPart = 0;
        public int ThousandPart
        {
            get { return _thousandPart; }
            set
            {
                // Same carry and borrow rules as MillionPart one part lower, so a change can
                // ripple up to BillionPart; 9999 plus 2 gives 10001, which adds 1 to MillionPart
                // and leaves ThousandPart at 1.
                if (value > 9999)
                {
                    MillionPart += value / 10000;
                    ThousandPart = value % 10000;
                }
                else if (value < 0)
                {
                    value *= -1;
                    MillionPart -= (value + 9999) / 10000;
                    ThousandPart = (value + 9999) / 10000 * 10000 - value;
                }
                else
                    _thousandPart = value;
            }
        }

        /// <summary>
        /// When false, ToString leaves the ThousandPart group out of its text.
        /// </summary>
        public bool DispThousand
        {
            get { return _dispThousand; }
            set { _dispThousand = value; }
        }

        /// <summary>
        /// Shared by the string and int constructors and by Create, and resets DispThousand to
        /// true. Digits are taken from the right in groups of four, so "123456789" gives
        /// ThousandPart 6789, MillionPart 2345 and BillionPart 1.
        /// </summary>
        private void Constructor(string str)
        {
            _dispThousand = true;
            str = DataAccess.StringTool.TrimAll(str, ",");
            // Text that is empty after the comma removal means zero.
            if (str == "" )
            {
                BillionPart = 0;
                MillionPart = 0;
                ThousandPart = 0;
                return;
            }
            // A leading minus sign always ends in an exception, whichever of these two checks
            // catches it.
            if (!DataAccess.StringTool.IsInt(str))
                throw new Exception("argument is invalid");
            if (str.StartsWith("-"))
                throw new Exception("decimal could not be negative");
            ThousandPart = Convert.ToInt32(DataAccess.StringTool.Right(str, 4));
            if (str.Length > 4)
            {
                str = DataAccess.StringTool.RemoveTail(str, 4);
                MillionPart = Convert.ToInt32(DataAccess.StringTool.Right(str, 4));
                if (str.Length > 4)
                {
                    str = DataAccess.StringTool.RemoveTail(str, 4);
                    BillionPart = Convert.ToInt32(str);
                    return;
                }
                else 
                    BillionPart = 0;
            }
            else
            {
                MillionPart = 0;
                BillionPart = 0;
            }
        }

        public MDec()
        {
            _dispThousand = true;
            BillionPart = 0;
            MillionPart = 0;
            ThousandPart = 0;
        }
        public MDec(string str) 
        {
            Constructor(str);
        }
        public MDec(int val) 
        {
            Constructor(val.ToString());
        }
        /// <summary>
        /// Copy constructor; every operator uses it so that its operands are not changed.
        /// </summary>
        public MDec(MDec val)
        {
            Create(val);
        }

        /// <summary>
        /// Adds to the lowest part and lets the ThousandPart setter carry; a negative val throws
        /// instead of subtracting.
        /// </summary>
        public MDec Plus(int val)
        {
            if (val < 0)
                throw new Exception("argument is negative, is this a overflow error? ");
            ThousandPart += val;
            return this;
        }
        public enum enmMDecPart {BillionPart,MillionPart,ThousandPart}
        /// <summary>
        /// Adds to one chosen part, so Plus(5, enmMDecPart.MillionPart) adds 50000. A val above
        /// 9999 throws, and the setter still carries any overflow of the sum.
        /// </summary>
        public MDec Plus(int val, enmMDecPart partType)
        {
            if (val > 9999)
                throw new Exception("argument is too large for section value. it  must less than 10000.");
            if (partType == enmMDecPart.ThousandPart)
                ThousandPart += val;
            else if (partType == enmMDecPart.MillionPart)
                MillionPart += val;
            else if (partType == enmMDecPart.BillionPart)
                BillionPart += val;
            return this;
        }
        public MDec Plus(MDec val)
        {
            ThousandPart += val.ThousandPart;
            MillionPart += val.MillionPart;
            BillionPart += val.BillionPart;
            return this;
        }

        /// <summary>
        /// Goes through an MDec built from val, so a negative val throws in its constructor and a
        /// result below zero throws in BillionPart.
        /// </summary>
        public MDec Subtract(int val)
        {
            MDec d = new MDec(val);
            Subtract(d);
            return this;
        }
        public MDec Subtract(int val, enmMDecPart partType)
        {
            if (partType == enmMDecPart.ThousandPart)
                ThousandPart -= val;
            else if (partType == enmMDecPart.MillionPart)
                MillionPart -= val;
            else if (partType == enmMDecPart.BillionPart)
                BillionPart -= val;
            return this;
        }
        /// <summary>
        /// Subtracts from the top part down, so a borrow from a lower part reaches a BillionPart
        /// that has already been lowered. Only a result that really is below zero drives
        /// BillionPart negative and throws.
        /// </summary>
        public MDec Subtract(MDec val)
        {
            BillionPart -= val.BillionPart;
            MillionPart -= val.MillionPart;
            ThousandPart -= val.ThousandPart;
            return this;
        }

        /// <summary>
        /// Multiplies the top part first so that carries coming up from the lower parts are not
        /// multiplied again. For example, 15000 (MillionPart 1, ThousandPart 5000) times 3 sets
        /// MillionPart 3, then ThousandPart 15000 carries 1, giving 4 and 5000, which is 45000.
        /// </summary>
        public MDec Multi(int val)
        {
            BillionPart *= val;
            MillionPart *= val;
            ThousandPart *= val;
            return this;
        }

        /// <summary>
        /// Long division in base 10000 that drops the remainder: each part's remainder times 10000
        /// is added to the next part before it is divided, which keeps every quotient part below
        /// 10000. For 12345678 / 3, BillionPart 0 is below 3, so i = 1234, MillionPart = 411 and
        /// ThousandPart = (1*10000+5678)/3 = 5226, giving 4115226.
        /// </summary>
        public MDec Divide(int val)
        {
            if (BillionPart >= val)
            {
                // i joins the billion remainder with MillionPart and stays below val*10000, so i /
                // val fits in one part without a carry.
                int i = BillionPart % val * 10000 + MillionPart;
                BillionPart /= val;
                if (i >= val)
                {
                    MillionPart = i / val;
                    ThousandPart = (i % val * 10000 + ThousandPart) / val;
                }
                else
                {
                    // With i below val the million quotient is 0, and all of i carries into the
                    // thousand division.
                    MillionPart = 0;
                    ThousandPart = (i * 10000 + ThousandPart) / val;
                }
            }
            else
            {
                // BillionPart below val means the top quotient part is 0, so the whole BillionPart
                // carries down into i.
                int i = BillionPart * 10000 + MillionPart;
                BillionPart = 0;
                if (i >= val)
                {
                    MillionPart = i / val;
                    ThousandPart = (i % val * 10000 + ThousandPart) / val;
                }
                else
                {
                    MillionPart = 0;
                    ThousandPart = (i * 10000 + ThousandPart) / val;
                }
            }
            return this;
        }

        public enum enmMDecCompareResult{Greater,Equal,Less}
        public enmMDecCompareResult Compare(int val)
        {
            // Splits val into the same three parts, so 123456789 becomes 1, 2345 and 6789, and
            // then compares them from the top part down.
            int iBillion = val / (Int32)Math.Pow(10, 8);
            val = val % (Int32)Math.Pow(10, 8);
            int iMillion = val / (Int32)Math.Pow(10, 4);
            val = val % (Int32)Math.Pow(10, 4);
            int iThousand = val;
            if (BillionPart < iBillion)
                return enmMDecCompareResult.Less;
            else if (BillionPart > iBillion)
                return enmMDecCompareResult.Greater;
            else if (MillionPart < iMillion)
                return enmMDecCompareResult.Less;
            else if (MillionPart > iMillion)
                return enmMDecCompareResult.Greater;
            else if (ThousandPart < iThousand)
                return enmMDecCompareResult.Less;
            else if (ThousandPart > iThousand)
                return enmMDecCompareResult.Greater;
            else
                return enmMDecCompareResult.Equal;
        }
        public enmMDecCompareResult Compare(MDec val)
        {
            if (BillionPart > val.BillionPart)
                return enmMDecCompareResult.Greater;
            else if (BillionPart < val.BillionPart)
                return enmMDecCompareResult.Less;
            else if (MillionPart > val.MillionPart)
                return enmMDecCompareResult.Greater;
            else if (MillionPart < val.MillionPart)
                return enmMDecCompareResult.Less;
            else if (ThousandPart > val.ThousandPart)
                return enmMDecCompareResult.Greater;
            else if (ThousandPart < val.ThousandPart)
                return enmMDecCompareResult.Less;
            return enmMDecCompareResult.Equal;
        }

        public static bool operator >(MDec obj, int val)
        {
            if (obj.Compare(val) == enmMDecCompareResult.Greater)
                return true;
            return false;
        }

        public static bool operator <(MDec obj, int val)
        {
            if (obj.Compare(val) == enmMDecCompareResult.Less)
                return true;
            return false;
        }

        public static bool operator ==(MDec obj, int val)
        {
            if (obj.Compare(val) == enmMDecCompareResult.Equal)
                return true;
            return false;
        }

        public static bool operator !=(MDec obj, int val)
        {
            if (obj.Compare(val) != enmMDecCompareResult.Equal)
                return true;
            return false;
        }

        public static bool operator <=(MDec obj, int val)
        {
            // Calls Compare twice; the result is true whenever Compare does not return Greater.
            if (obj.Compare(val) == enmMDecCompareResult.Less || obj.Compare(val) == enmMDecCompareResult.Equal)
                return true;
            return false;
        }

        public static bool operator >=(MDec obj, int val)
        {
            if (obj.Compare(val) == enmMDecCompareResult.Greater || obj.Compare(val) == enmMDecCompareResult.Equal)
                return true;
            return false;
        }

        public static bool operator >(MDec obj, MDec val)
        {
            if (obj.Compare(val) == enmMDecCompareResult.Greater)
                return true;
            return false;
        }
        public static bool operator <(MDec obj, MDec val)
        {
            if (obj.Compare(val) == enmMDecCompareResult.Less)
                return true;
            return false;
        }
        public static bool operator ==(MDec obj, MDec val)
        {
            if (obj.Compare(val) == enmMDecCompareResult.Equal)
                return true;
            return false;
        }

        public static bool operator !=(MDec obj, MDec val)
        {
            if (obj.Compare(val) != enmMDecCompareResult.Equal)
                return true;
            return false;
        }

        public static bool operator <=(MDec obj, MDec val)
        {
            if (obj.Compare(val) == enmMDecCompareResult.Less || obj.Compare(val) == enmMDecCompareResult.Equal)
                return true;
            return false;
        }

        public static bool operator >=(MDec obj, MDec val)
        {
            if (obj.Compare(val) == enmMDecCompareResult.Greater || obj.Compare(val) == enmMDecCompareResult.Equal)
                return true;
            return false;
        }

        /// <summary>
        /// Each arithmetic operator copies obj first and changes only the copy.
        /// </summary>
        public static MDec operator /(MDec obj, int val)
        {
            MDec d = new MDec(obj);
            d.Divide(val);
            return d ;
        }
        public static MDec operator *(MDec obj, int val)
        {
            MDec d = new MDec(obj);
            d.Multi(val);
            return d;
        }

        public static MDec operator +(MDec obj, int val)
        {
            MDec d = new MDec(obj);
            d.Plus(val);
            return d;
        }
        public static MDec operator +(MDec obj, MDec val)
        {
            MDec d = new MDec(obj);
            d.Plus(val);
            return d;
        }
        public static MDec operator -(MDec obj, int val)
        {
            MDec d = new MDec(obj);
            d.Subtract(val);
            return d;
        }
        public static MDec operator -(MDec obj, MDec val)
        {
            MDec d = new MDec(obj);
            d.Subtract(val);
            return d;
        }

        /// <summary>
        /// Converts to an int only while BillionPart is at most 20, since 20*10^8 + 99999999 =
        /// 2099999999 still fits and 21*10^8 exceeds int.MaxValue; larger values give -1.
        /// </summary>
        public int TryParseInt()
        {
            if (BillionPart < 21)
                return BillionPart * (int)Math.Pow(10, 8) + MillionPart * (int)Math.Pow(10, 4) + ThousandPart;
            else
                return -1;
        }
        public void Create(int val)
        {
            // Rejects a negative val before it is turned into text for Constructor.
            if (val < 0) throw new Exception("decimal could not be negative.");
            Constructor(val.ToString());
        }
        /// <summary>
        /// Copies DispThousand and all three parts; the source parts are already normalized, so the
        /// setters store them unchanged.
        /// </summary>
        public void Create(MDec val)
        {
            DispThousand = val.DispThousand;
            BillionPart = val.BillionPart;
            MillionPart = val.MillionPart;
            ThousandPart = val.ThousandPart;
        }
        public void Create(string val)
        {
            Constructor(val);
        }

        /// <summary>
        /// Writes BillionPart unpadded, then each lower part as a four-digit group once a higher
        /// part is non-zero, with commas between groups. BillionPart 1, MillionPart 23 and
        /// ThousandPart 4 give "1,0023,0004", and ThousandPart 5 alone gives "5".
        /// </summary>
        public override string ToString()
        {
            string str = "";
            if (BillionPart > 0)
                str = BillionPart.ToString() + ",";
            if (BillionPart > 0 && MillionPart >= 0)
                str = str + MillionPart.ToString("0000") + ",";
            else if (MillionPart > 0)
                str = str + MillionPart.ToString() + ",";
            if (DispThousand)
            {
                if (ThousandPart >= 0 && (BillionPart > 0 || MillionPart > 0))
                    str += ThousandPart.ToString("0000");
                else if (ThousandPart >= 0)
                    str += ThousandPart.ToString();
            }
            // Reached with empty text when nothing was printed, for example when DispThousand is
            // false and both higher parts are zero.
            if (str == "")
                str = "0";
            return str;
        }
    }
}
