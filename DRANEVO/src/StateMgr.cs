/*
 * Holds a set of flags packed into one int. BitON and BitOFF set and clear the bits of a mask.
 * BitONCheck is true when any masked bit is set, and BitOFFCheck is true when every masked bit is
 * clear. IntData replaces the whole value at once, which is how board words are copied in. For
 * example, with a state of 0x06, BitONCheck(0x04) is true and BitOFFCheck(0x05) is false.
 */
namespace DRANEVO
{
    /// <summary>
    /// ビットマスクを検査する機能
    /// </summary>
    public class StateMgr
    {
        /// <summary>
        /// Starts at 0, meaning every flag is off.
        /// </summary>
        int _state;

        /// <summary>
        /// 現在の状態を16進数で格納した変数
        /// </summary>
        public int IntData
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
            }
        }

        /// <summary>
        /// 現在の状態を16個のBool変数に格納
        /// </summary>
        public bool[] BitData
        {
            get
            {
                // A new array is built on every read, so changing it does not change the state.
                // Only bits 0–15 are reported, with element i holding bit i; any higher bits are
                // ignored.
                bool[] BitArr=new bool[16];
                int BitMask;
                for (int i = 0; i <16; i++)
                {
                    BitMask = 0x01<<i;
                    if ((_state & BitMask) != 0)
                    {
                        BitArr[i] = true;
                    }
                }
                return BitArr;
            }
        }

        /// <summary>
        /// StateMgrコンストラクタ
        /// </summary>
        public StateMgr()
        {
            _state = 0;
        }

        /// <summary>
        /// ビットOR演算でStateを組み合わせる
        /// </summary>
        /// <param name="onState"></param>
        public void BitON(int onState)
        {
            // Bits already set stay set; for example, 0x02 ORed with 0x05 gives 0x07.
            _state = _state | onState;
        }

        /// <summary>
        /// 指定したビットをStateからオフにする
        /// </summary>
        /// <param name="offState"></param>
        public void BitOFF(int offState)
        {
            // Only the masked bits are cleared; for example, 0x07 with mask 0x05 leaves 0x02.
            _state = _state & ~offState;
            
        }

        /// <summary>
        /// 指定したビットのいずれかがオン状態なのかチェックする
        /// </summary>
        /// <param name="chkState"></param>
        /// <returns></returns>
        public bool BitONCheck(int chkState)
        {
            // A mask of 0 always returns false.
            if ((_state & chkState) == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 指定したビットがすべてオフ状態なのかチェックする
        /// </summary>
        /// <param name="chkState"></param>
        /// <returns></returns>
        public bool BitOFFCheck(int chkState)
        {
            // A mask of 0 always returns true.
            if ((_state & chkState) != 0)
            {
                return false;
            }
            return true;
        }
    }
}
