/*
 * Holds one imported reading: a short value, a timestamp and two nullable integer status words.
 * Each status flag is a bool property tied to one bit: channel flags use bits 2 through 256 of
 * ChannelStatusValue, and interval flags use bits 1 through 4096 of IntervalStatusValue. Every
 * getter reads a null word as zero. Every setter first turns a null word into zero, then adds or
 * subtracts its bit only when that bit differs from the requested state. Each setter changes only
 * its own bit, so flags can be set in any order without affecting one another.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.MainFrame.MapObjects
{
    using System;

    /// <summary>
    /// A plain mutable object with no validation. Bits outside the named ones keep their value
    /// through every flag setter, but no property here reports them.
    /// </summary>
    public class Reading
    {
        /// <summary>
        /// Leaves every property at its default: ReadingValue is 0, both status words are null and
        /// ReadingDateTime is DateTime.MinValue.
        /// </summary>
        public Reading()
        {
        }

        /// <summary>
        /// Stored as a short, so any value put here has to fit between -32768 and 32767.
        /// </summary>
        public short ReadingValue { get; set; }

        /// <summary>
        /// Every channel flag getter reads null and 0 the same way, but this property keeps them
        /// apart. Setting any channel flag, even to false, replaces null with 0.
        /// </summary>
        public int? ChannelStatusValue { get; set; }

        /// <summary>
        /// Backs the interval flags by the same rules: the flag getters read null as 0, and any
        /// flag setter leaves a non-null value behind.
        /// </summary>
        public int? IntervalStatusValue { get; set; }

        /// <summary>
        /// Kept exactly as assigned; nothing here converts it or compares it with the status words.
        /// </summary>
        public DateTime ReadingDateTime { get; set; }

        #region Channel Status

        /// <summary>
        /// Bit 256 of ChannelStatusValue, the highest channel bit with a property. Example: with
        /// 300 (256+32+8+4) this reads true, and DataOutOfLimits, EstimatedInterval and
        /// ReplacedInterval also read true.
        /// </summary>
        public bool EnergyType
        {
            get
            {
                // Coalescing to 0 makes a null word report the flag as clear, and keeps the
                // comparison in plain int arithmetic.
                return ((ChannelStatusValue ?? 0) & 256) == 256;
            }
            set
            {
                // Turns null into 0 so the arithmetic below has a value to work on. As a result,
                // writing false to a flag while the word is null still changes the word from null
                // to 0.
                ChannelStatusValue = ChannelStatusValue ?? 0;

                if (value)
                {
                    // The add runs only when the bit is clear, so it acts as a bitwise OR: no
                    // carry reaches other bits, and setting true twice changes nothing. Example:
                    // 44 (32+8+4) becomes 300, and a second set keeps 300.
                    if (ChannelStatusValue != null && (ChannelStatusValue & 256) != 256)
                    {
                        ChannelStatusValue = ChannelStatusValue + 256;
                    }
                }
                else
                {
                    // The subtraction runs only when the bit is set, so it clears just that bit
                    // without borrowing from lower bits. Clearing a flag that is already clear
                    // leaves the word unchanged.
                    if (ChannelStatusValue != null && (ChannelStatusValue & 256) == 256)
                    {
                        // Example: 300 minus 256 gives 44, and bits 32, 8 and 4 stay as they were.
                        ChannelStatusValue = ChannelStatusValue - 256;
                    }
                }
            }
        }


        /// <summary>
        /// Bit 128, with the same read and write rules as EnergyType. Changing it never alters the
        /// other channel flags.
        /// </summary>
        public bool Parity
        {
            get
            {
                return ((ChannelStatusValue ?? 0) & 128) == 128;
            }
            set
            {
                ChannelStatusValue = ChannelStatusValue ?? 0;

                if (value)
                {
                    if (ChannelStatusValue != null && (ChannelStatusValue & 128) != 128)
                    {
                        ChannelStatusValue = ChannelStatusValue + 128;
                    }
                }
                else
                {
                    if (ChannelStatusValue != null && (ChannelStatusValue & 128) == 128)
                    {
                        ChannelStatusValue = ChannelStatusValue - 128;
                    }
                }
            }
        }

        /// <summary>
        /// Bit 64 of the channel word. Example: with ChannelStatusValue 96 (64+32) this reads true,
        /// and setting it false gives 32, so DataOutOfLimits stays true.
        /// </summary>
        public bool ExcludedData
        {
            get
            {
                return ((ChannelStatusValue ?? 0) & 64) == 64;
            }
            set
            {
                ChannelStatusValue = ChannelStatusValue ?? 0;

                if (value)
                {
                    if (ChannelStatusValue != null && (ChannelStatusValue & 64) != 64)
                    {
                        ChannelStatusValue = ChannelStatusValue + 64;
                    }
                }
                else
                {
                    if (ChannelStatusValue != null && (ChannelStatusValue & 64) == 64)
                    {
                        ChannelStatusValue = ChannelStatusValue - 64;
                    }
                }
            }
        }

        /// <summary>
        /// Bit 32. Setting it true on a null word takes the word from null to 0 and then to 32.
        /// </summary>
        public bool DataOutOfLimits
        {
            get
            {
                return ((ChannelStatusValue ?? 0) & 32) == 32;
            }
            set
            {
                ChannelStatusValue = ChannelStatusValue ?? 0;

                if (value)
                {
                    if (ChannelStatusValue != null && (ChannelStatusValue & 32) != 32)
                    {
                        ChannelStatusValue = ChannelStatusValue + 32;
                    }
                }
                else
                {
                    if (ChannelStatusValue != null && (ChannelStatusValue & 32) == 32)
                    {
                        ChannelStatusValue = ChannelStatusValue - 32;
                    }
                }
            }
        }

        /// <summary>
        /// Bit 16. If the channel word holds 16 alone, this is the only channel flag that reads
        /// true.
        /// </summary>
        public bool PulseOverFlow
        {
            get
            {
                return ((ChannelStatusValue ?? 0) & 16) == 16;
            }
            set
            {
                ChannelStatusValue = ChannelStatusValue ?? 0;

                if (value)
                {
                    if (ChannelStatusValue != null && (ChannelStatusValue & 16) != 16)
                    {
                        ChannelStatusValue = ChannelStatusValue + 16;
                    }
                }
                else
                {
                    if (ChannelStatusValue != null && (ChannelStatusValue & 16) == 16)
                    {
                        ChannelStatusValue = ChannelStatusValue - 16;
                    }
                }
            }
        }

        /// <summary>
        /// Bit 8. Nothing in this class links it to ReplacedInterval or AddedInterval, so any mix
        /// of these three bits can be stored.
        /// </summary>
        public bool EstimatedInterval
        {
            get
            {
                return ((ChannelStatusValue ?? 0) & 8) == 8;
            }
            set
            {
                ChannelStatusValue = ChannelStatusValue ?? 0;

                if (value)
                {
                    if (ChannelStatusValue != null && (ChannelStatusValue & 8) != 8)
                    {
                        ChannelStatusValue = ChannelStatusValue + 8;
                    }
                }
                else
                {
                    if (ChannelStatusValue != null && (ChannelStatusValue & 8) == 8)
                    {
                        ChannelStatusValue = ChannelStatusValue - 8;
                    }
                }
            }
        }

        /// <summary>
        /// Bit 4 of the channel word, read and written by the same guarded add and subtract.
        /// </summary>
        public bool ReplacedInterval
        {
            get
            {
                return ((ChannelStatusValue ?? 0) & 4) == 4;
            }
            set
            {
                ChannelStatusValue = ChannelStatusValue ?? 0;

                if (value)
                {
                    if (ChannelStatusValue != null && (ChannelStatusValue & 4) != 4)
                    {
                        ChannelStatusValue = ChannelStatusValue + 4;
                    }
                }
                else
                {
                    if (ChannelStatusValue != null && (ChannelStatusValue & 4) == 4)
                    {
                        ChannelStatusValue = ChannelStatusValue - 4;
                    }
                }
            }
        }

        /// <summary>
        /// Bit 2, the lowest channel bit with a property. Bit 1 of ChannelStatusValue has no
        /// property, yet every setter keeps it as it was. Example: 3 reads true here, and setting
        /// this false leaves 1.
        /// </summary>
        public bool AddedInterval
        {
            get
            {
                return ((ChannelStatusValue ?? 0) & 2) == 2;
            }
            set
            {
                ChannelStatusValue = ChannelStatusValue ?? 0;

                if (value)
                {
                    if (ChannelStatusValue != null && (ChannelStatusValue & 2) != 2)
                    {
                        ChannelStatusValue = ChannelStatusValue + 2;
                    }
                }
                else
                {
                    if (ChannelStatusValue != null && (ChannelStatusValue & 2) == 2)
                    {
                        ChannelStatusValue = ChannelStatusValue - 2;
                    }
                }
            }
        }

        #endregion

        #region Interval Status

        /// <summary>
        /// Bit 4096, the highest interval bit with a property. The interval flags work on
        /// IntervalStatusValue exactly as the channel flags work on ChannelStatusValue. Example:
        /// 4097 reads true here and in PowerOutage.
        /// </summary>
        public bool LoadControl
        {
            get
            {
                return ((IntervalStatusValue ?? 0) & 4096) == 4096;
            }
            set
            {
                // The same null-to-zero step as in the channel setters. Any interval setter leaves
                // IntervalStatusValue non-null, even while ChannelStatusValue is still null.
                IntervalStatusValue = IntervalStatusValue ?? 0;

                if (value)
                {
                    // Guarded add: with 1 stored, the value becomes 4097, and setting true again
                    // keeps 4097.
                    if (IntervalStatusValue != null && (IntervalStatusValue & 4096) != 4096)
                    {
                        IntervalStatusValue = IntervalStatusValue + 4096;
                    }
                }
                else
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 4096) == 4096)
                    {
                        // Guarded subtract: 4097 becomes 1, and clearing again does nothing.
                        IntervalStatusValue = IntervalStatusValue - 4096;
                    }
                }
            }
        }

        /// <summary>
        /// Bit 2048 of the interval word. Setting it leaves LoadControl and every lower bit
        /// unchanged.
        /// </summary>
        public bool TestMode
        {
            get
            {
                return ((IntervalStatusValue ?? 0) & 2048) == 2048;
            }
            set
            {
                IntervalStatusValue = IntervalStatusValue ?? 0;

                if (value)
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 2048) != 2048)
                    {
                        IntervalStatusValue = IntervalStatusValue + 2048;
                    }
                }
                else
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 2048) == 2048)
                    {
                        IntervalStatusValue = IntervalStatusValue - 2048;
                    }
                }
            }
        }

        /// <summary>
        /// Bit 1024. It is separate from ResetOcurred at bit 256; the two are stored and changed
        /// independently.
        /// </summary>
        public bool TimeResetOcurred
        {
            get
            {
                return ((IntervalStatusValue ?? 0) & 1024) == 1024;
            }
            set
            {
                IntervalStatusValue = IntervalStatusValue ?? 0;

                if (value)
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 1024) != 1024)
                    {
                        IntervalStatusValue = IntervalStatusValue + 1024;
                    }
                }
                else
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 1024) == 1024)
                    {
                        IntervalStatusValue = IntervalStatusValue - 1024;
                    }
                }
            }
        }

        /// <summary>
        /// Bit 512. Example: IntervalStatusValue 768 (512+256) reads true here and in ResetOcurred.
        /// </summary>
        public bool WatchDogTimeOut
        {
            get
            {
                return ((IntervalStatusValue ?? 0) & 512) == 512;
            }
            set
            {
                IntervalStatusValue = IntervalStatusValue ?? 0;

                if (value)
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 512) != 512)
                    {
                        IntervalStatusValue = IntervalStatusValue + 512;
                    }
                }
                else
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 512) == 512)
                    {
                        IntervalStatusValue = IntervalStatusValue - 512;
                    }
                }
            }
        }

        /// <summary>
        /// Bit 256 of the interval word. EnergyType also uses 256, but in ChannelStatusValue, so
        /// each of the two reflects only its own word.
        /// </summary>
        public bool ResetOcurred
        {
            get
            {
                return ((IntervalStatusValue ?? 0) & 256) == 256;
            }
            set
            {
                IntervalStatusValue = IntervalStatusValue ?? 0;

                if (value)
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 256) != 256)
                    {
                        IntervalStatusValue = IntervalStatusValue + 256;
                    }
                }
                else
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 256) == 256)
                    {
                        IntervalStatusValue = IntervalStatusValue - 256;
                    }
                }
            }
        }

        /// <summary>
        /// Bit 128 of the interval word, handled by the same guarded add and subtract.
        /// </summary>
        public bool ClockError
        {
            get
            {
                return ((IntervalStatusValue ?? 0) & 128) == 128;
            }
            set
            {
                IntervalStatusValue = IntervalStatusValue ?? 0;

                if (value)
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 128) != 128)
                    {
                        IntervalStatusValue = IntervalStatusValue + 128;
                    }
                }
                else
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 128) == 128)
                    {
                        IntervalStatusValue = IntervalStatusValue - 128;
                    }
                }
            }
        }

        /// <summary>
        /// Bit 64. Example: setting it true on 128 gives 192, so ClockError still reads true.
        /// </summary>
        public bool DataMissing
        {
            get
            {
                return ((IntervalStatusValue ?? 0) & 64) == 64;
            }
            set
            {
                IntervalStatusValue = IntervalStatusValue ?? 0;

                if (value)
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 64) != 64)
                    {
                        IntervalStatusValue = IntervalStatusValue + 64;
                    }
                }
                else
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 64) == 64)
                    {
                        IntervalStatusValue = IntervalStatusValue - 64;
                    }
                }
            }
        }

        /// <summary>
        /// Bit 32. It is set and cleared independently of RAMChecksumError and CRCError.
        /// </summary>
        public bool ROMChecksumError
        {
            get
            {
                return ((IntervalStatusValue ?? 0) & 32) == 32;
            }
            set
            {
                IntervalStatusValue = IntervalStatusValue ?? 0;

                if (value)
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 32) != 32)
                    {
                        IntervalStatusValue = IntervalStatusValue + 32;
                    }
                }
                else
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 32) == 32)
                    {
                        IntervalStatusValue = IntervalStatusValue - 32;
                    }
                }
            }
        }

        /// <summary>
        /// Bit 16. Example: clearing it on 48 (32+16) leaves 32, so ROMChecksumError stays true.
        /// </summary>
        public bool RAMChecksumError
        {
            get
            {
                return ((IntervalStatusValue ?? 0) & 16) == 16;
            }
            set
            {
                IntervalStatusValue = IntervalStatusValue ?? 0;

                if (value)
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 16) != 16)
                    {
                        IntervalStatusValue = IntervalStatusValue + 16;
                    }
                }
                else
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 16) == 16)
                    {
                        IntervalStatusValue = IntervalStatusValue - 16;
                    }
                }
            }
        }

        /// <summary>
        /// Bit 8 of the interval word.
        /// </summary>
        public bool CRCError
        {
            get
            {
                return ((IntervalStatusValue ?? 0) & 8) == 8;
            }
            set
            {
                IntervalStatusValue = IntervalStatusValue ?? 0;

                if (value)
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 8) != 8)
                    {
                        IntervalStatusValue = IntervalStatusValue + 8;
                    }
                }
                else
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 8) == 8)
                    {
                        IntervalStatusValue = IntervalStatusValue - 8;
                    }
                }
            }
        }

        /// <summary>
        /// Bit 4. Nothing stops LongInterval and ShortInterval from both being set; a word of 6
        /// reads true for both.
        /// </summary>
        public bool LongInterval
        {
            get
            {
                return ((IntervalStatusValue ?? 0) & 4) == 4;
            }
            set
            {
                IntervalStatusValue = IntervalStatusValue ?? 0;

                if (value)
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 4) != 4)
                    {
                        IntervalStatusValue = IntervalStatusValue + 4;
                    }
                }
                else
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 4) == 4)
                    {
                        IntervalStatusValue = IntervalStatusValue - 4;
                    }
                }
            }
        }

        /// <summary>
        /// Bit 2. Setting it on 4 gives 6, without affecting LongInterval.
        /// </summary>
        public bool ShortInterval
        {
            get
            {
                return ((IntervalStatusValue ?? 0) & 2) == 2;
            }
            set
            {
                IntervalStatusValue = IntervalStatusValue ?? 0;

                if (value)
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 2) != 2)
                    {
                        IntervalStatusValue = IntervalStatusValue + 2;
                    }
                }
                else
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 2) == 2)
                    {
                        IntervalStatusValue = IntervalStatusValue - 2;
                    }
                }
            }
        }

        /// <summary>
        /// Bit 1, the lowest interval bit, so any odd IntervalStatusValue reads true here. Setting
        /// it false on 4097 leaves 4096.
        /// </summary>
        public bool PowerOutage
        {
            get
            {
                return ((IntervalStatusValue ?? 0) & 1) == 1;
            }
            set
            {
                IntervalStatusValue = IntervalStatusValue ?? 0;

                if (value)
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 1) != 1)
                    {
                        IntervalStatusValue = IntervalStatusValue + 1;
                    }
                }
                else
                {
                    if (IntervalStatusValue != null && (IntervalStatusValue & 1) == 1)
                    {
                        IntervalStatusValue = IntervalStatusValue - 1;
                    }
                }
            }
        }

        #endregion

    }
}
