/*
 * Tracks the running minimum, maximum and count of the values passed to Add, without storing the
 * values themselves. Until the first Add, Count is 0 and Min and Max read 0.
 */
using System.Linq;
using System.Text;

namespace CanMonitor
{
    public class MaxMin
    {
        int counter;
        double _max, _min;

        public int Count
        {
            get
            {
                return counter;
            }
        }

        public double Max
        {
            get
            {
                return _max;
            }
        }

        public double Min
        {
            get
            {
                return _min;
            }
        }

        public void Add(double Value)
        {
            // The first value sets both bounds, so a first value of -5 becomes both Min and Max
            // instead of being compared against the starting zeros.
            if(counter == 0)
            {
                _max = _min = Value;
            }
            else
            {
                if(Value > _max)
                {
                    _max = Value;
                }
                if(Value < _min)
                {
                    _min = Value;
                }
            }
            counter++;
        }

        public MaxMin()
        {
            counter = 0;
            _max = _min = 0;
        }

        /// <summary>
        /// Writes min,max,count, for example 1.5,9,4 after four values.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(_min.ToString());
            sb.Append(',');
            sb.Append(_max.ToString());
            sb.Append(',');
            sb.Append(counter.ToString());

            return sb.ToString();
        }

    }
}
