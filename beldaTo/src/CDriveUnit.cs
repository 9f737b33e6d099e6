/*
 * Models one drive unit as a fixed array of amplifier slots and answers counting and availability
 * questions over it. The constructor sizes the array, then ClearData resets every slot to not
 * installed, not used and an empty power string. Installed and Used are written from outside
 * through the public array. A slot counts as available when it is installed and not used.
 */
using System.Runtime.CompilerServices;

namespace beldaTo{
//=============================
//
internal class CDriveUnit
   {
    public enum EDriveUnitConfigFlag{

        CU = 0x10000,
        DU1 = 0x20000,
        DU2 = 0x30000,
        DU3 = 0x40000
        }

    /// <summary>
    /// Because this is a struct, writes through Amplifiers[ii].Field change the array element in
    /// place, while changing a local copy of an element leaves the array unchanged.
    /// </summary>
    public struct SAmplifier
       {
        public bool             Installed;
        public bool             Used;
        public string           Power;
       }

    public SAmplifier[]             Amplifiers;
    public EDriveUnitConfigFlag     ConfigFlag;
    public bool                     HasEZModules = false;
    public string                   Name;

    public CDriveUnit(string name, EDriveUnitConfigFlag configFlag, int numOfAmps)
       {
        Name = name;
        ConfigFlag = configFlag;
        Amplifiers = new SAmplifier[numOfAmps];
        HasEZModules = false;
        // ClearData walks Amplifiers, so it must run after the array exists; it also replaces each
        // null Power with an empty string.
        ClearData();
        }

    //****************************
    public bool AllAmpsUsed
        {
        // Gives true when no slot is both installed and free, so an empty array, or one with
        // nothing installed, also gives true.
        get{
            var count = Amplifiers.Length;
            for( int ii = 0; ii < count; ii++ )
                if( Amplifiers[ii].Installed && !Amplifiers[ii].Used )
                    return false;
            return true;
            }
        }

    //****************************
    public int AmpsAvailable
        {
        get{
            int    count = 0;
            var    size  = Amplifiers.Length;
            for( int ii = 0; ii < size; ii++ )
                if( Amplifiers[ii].Installed && !Amplifiers[ii].Used )
                    count++;
            return count;
            }
        }

    //****************************
    public bool get_AmpAvailable( int index )
        {
        var dus = Amplifiers;
        // An index at or past the end gives false instead of throwing.
        if( index >= dus.Length )
            return false;
        return dus[index].Installed && !dus[index].Used ? true : false;
        }

    //****************************
    public int AmpsInstalled
        {
        get{
            int    count = 0;
            var    size  = Amplifiers.Length;
            for( int ii = 0; ii < size; ii++ )
                if( Amplifiers[ii].Installed )
                    count++;
            return count;
            }
        }

    //****************************
    [IndexerName( "AmpUsed" )]
    public bool this[int index]            // indexer AmpUsed
        {
        get{ 
            if( index >= Amplifiers.Length )
                return false;
            // Unlike AmpsUsed, this returns the Used flag whether or not the slot is installed.
            return Amplifiers[index].Used;
            }
        }

    //****************************
    public int AmpsUsed
        {
        get{
            int    count = 0;
            var    size  = Amplifiers.Length;
            for( int ii = 0; ii < size; ii++ )
                if( Amplifiers[ii].Installed && Amplifiers[ii].Used )
                    count++;
            return count;
            }
        }

    //****************************
    public int EZModuleAmpsAvailable
        {
        get{
            int    count = 0;
            var    dus = Amplifiers;
            // Only the first four slots are counted, so the array must hold at least four entries;
            // units made by CDriveUnits.Add have six.
            for( int ii = 0; ii < 4; ii++ )
                if( dus[ii].Installed && !dus[ii].Used )
                    count++;
            return count;
            }
        }

    //****************************
    public bool NoUsedAmps
        {
        get{
            // Any used slot, installed or not, gives false at once. Otherwise the result is true
            // only if some slot is installed, so an empty array gives false.
            var anyInstalled = false;
            var count = Amplifiers.Length;
            for( int ii = 0; ii < count; ii++ )
                {
                var amp = Amplifiers[ii];
                if( amp.Installed )
                    anyInstalled = true;
                if( amp.Used )
                    return false;
                }
            return anyInstalled;
            }
        }

    //****************************
    public void ClearData()
        {
        var dus = Amplifiers;
        for( int ii = 0; ii < dus.Length; ii++ )
            {
            dus[ii].Installed = false;
            Amplifiers[ii].Used = false;
            Amplifiers[ii].Power = "";
            }
        }
    }
}
