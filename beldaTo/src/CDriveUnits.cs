/*
 * Keeps the ordered list of drive units for a controller and fills it from that controller.
 * LoadConfiguration empties the list and queries units 1 to 4 in turn. For each active unit it
 * calls Add and marks installed amplifiers from a bit mask, then calls LoadMotorAmpData to set
 * power text. The Controller field must be set before either load method runs. Public indexes and
 * controller unit numbers are 1-based, while the inner list is 0-based.
 */
using System.Collections.Generic;
using System;

namespace beldaTo{

//=============================
//
internal class CDriveUnits
    {
    public CController Controller;
    private List<CDriveUnit> m_driveUnits;

    //****************************
    public CDriveUnits()
        {
        m_driveUnits = new List<CDriveUnit>();
        }

    //****************************
    // Index : 1 - (no. of DUs )
    public CDriveUnit this[int index]
        {
        get{
            // Array index is an ordinal from 1..n, not 0
            return ( index > 0 && index <= m_driveUnits.Count ) ? m_driveUnits[ --index ] : null;
            }
        }

    //****************************
    public int Count
        {
        get{ return m_driveUnits.Count; }
        }

    //****************************
    public CDriveUnit Add()
        {
        CDriveUnit driveUnit = null;
        // The name and flag depend on how many units already exist: the first unit is CU, then
        // DU1, DU2 and DU3, each with six slots.
        switch( m_driveUnits.Count )
            {
            case 0:
                driveUnit = new CDriveUnit( "CU" , CDriveUnit.EDriveUnitConfigFlag.CU , 6 );
                break;
            case 1:
                driveUnit = new CDriveUnit( "DU1", CDriveUnit.EDriveUnitConfigFlag.DU1, 6 );
                break;
            case 2:
                driveUnit = new CDriveUnit( "DU2", CDriveUnit.EDriveUnitConfigFlag.DU2, 6 );
                break;
            case 3:
                driveUnit = new CDriveUnit( "DU3", CDriveUnit.EDriveUnitConfigFlag.DU3, 6 );
                break;
            }
        m_driveUnits.Add( driveUnit );
        return driveUnit;
        }

    //****************************
    public void ClearAllData()
        {
        foreach( CDriveUnit du in m_driveUnits )
            du.ClearData();
        }

    //****************************
    public void Delete( int index )
        {
        --index;    // Array index is an ordinal from 1..n, not 0
        // After disposal the entry is removed, so each later unit moves down one ordinal.
        var dis = m_driveUnits[index] as IDisposable;
        if( dis != null )
            dis.Dispose();
        m_driveUnits.RemoveAt( index );
        }

    //****************************
    public int LoadConfiguration()
        {
        int cfg = 0;
        bool amps_active = false;

        // Starting empty keeps Add's count-based naming in step with the unit number queried.
        RemoveAll();
        for( int indx = 1; indx <= 4; indx++ )
            {
            var du_ret = Controller.SpelIF.SpelGetDriveUnit( indx, ref amps_active, ref cfg );
            // A nonzero result is returned at once as the error code. The first inactive unit ends
            // the scan, so later units are not read.
            if( du_ret != 0 )
                return du_ret;
            else if( !amps_active )
                break;
            var du = Add();
            for( int ii = 0; ii < du.Amplifiers.Length; ii++ )
                {
                // Bit ii of cfg marks slot ii installed; for example, cfg 0x05 installs slots 0
                // and 2 and leaves the other four not installed.
                if( ( (int)Math.Pow( 2, ii ) & cfg ) != 0 )
                     du.Amplifiers[ii].Installed = true;
                else du.Amplifiers[ii].Installed = false;
                }
            }
        LoadMotorAmpData();
        return 0;
        }

    //****************************
    public int LoadMotorAmpData()
        {
        int ret = 0;
        for( var index = 0; index < m_driveUnits.Count; index++ )
           {
            int[] data=null;
            // A nonzero result stops the loop and is returned, and the remaining units keep their
            // earlier power text.
            ret = Controller.GetMotorAmpData( index + 1, ref data );
            if( ret != 0 )
                break;

            var du = m_driveUnits[index];
            int size = data.Length;
            var count = du.Amplifiers.Length;
            // Data entries beyond the slot count are ignored, and a shorter array leaves the
            // trailing slots unchanged.
            for( int ii = 0; ii < size; ii++ )
                {
                if( ii >= count )
                    break;
                string power;
                // Codes 0 to 4 and 6 map to fixed wattage strings, while 5 and any other value
                // fall to default.
                if( du.Amplifiers[ii].Installed )
                    switch( data[ii] )
                        {
                        case 0:
                            power = "50W";
                            break;
                        case 1:
                            power = "100W";
                            break;
                        case 2:
                            power = "200W";
                            break;
                        case 3:
                            power = "400W";
                            break;
                        case 4:
                            power = "750W";
                            break;
                        case 6:
                            power = "1000W";
                            break;
                        default:
                            // On an unknown code, a dry run keeps the slot installed and shows
                            // caption 3324. A live run marks the slot not installed and shows
                            // caption 2909, the caption used for slots that are not installed.
                            power = beldaNor.CCaptions.GetCaption( Controller.DryRun ? 3324 : 2909 );
                            if( !Controller.DryRun )
                                du.Amplifiers[ii].Installed = false;
                            break;
                        }
                else
                    power = beldaNor.CCaptions.GetCaption( 2909 );
                du.Amplifiers[ii].Power = power;
                }
            }
        return ret;
        }

    //****************************
    public void RemoveAll()
        {
        for( var ii = 0; ii < m_driveUnits.Count; ii++ )
            {
            var dis = m_driveUnits[ii] as IDisposable;
            if( dis != null )
                dis.Dispose();
            }
        m_driveUnits.Clear();
        }
    }
}
