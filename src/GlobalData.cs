using System.Collections.Generic;

/// <summary>
/// Keeps, for each of eight detectors, a window of the latest readings plus a running peak per
/// detector. PushData appends one reading per detector, trims each window to m_CacheCountUpBound
/// and raises the peaks, and Reset returns everything to the state the constructor builds.
/// </summary>
public class CachedDoserateDataForAxiPlotX
{
    /// <summary>
    /// Window of readings for the first detector, with the oldest at index 0. The other seven lists
    /// hold detectors two to eight the same way, and each is fed from the matching index of the
    /// array passed to PushData.
    /// </summary>
    public List<float> m_ListCaheDoserate_FloatData1;
    public List<float> m_ListCaheDoserate_FloatData2;
    public List<float> m_ListCaheDoserate_FloatData3;
    public List<float> m_ListCaheDoserate_FloatData4;
    public List<float> m_ListCaheDoserate_FloatData5;
    public List<float> m_ListCaheDoserate_FloatData6;
    public List<float> m_ListCaheDoserate_FloatData7;
    public List<float> m_ListCaheDoserate_FloatData8;

    /// <summary>
    /// Counts the entries in the matching window. PushData and Reset change it together with the
    /// list, so it matches m_ListCaheDoserate_FloatData1.Count as long as outside code does not
    /// change one without the other.
    /// </summary>
    public int m_CacheCount_Data1;
    public int m_CacheCount_Data2;
    public int m_CacheCount_Data3;
    public int m_CacheCount_Data4;
    public int m_CacheCount_Data5;
    public int m_CacheCount_Data6;
    public int m_CacheCount_Data7;
    public int m_CacheCount_Data8;

    /// <summary>
    /// Eight peak values, where index i belongs to detector i+1. They start at 0 and PushData only
    /// raises them, so a negative reading never becomes a peak. A peak also stays after its reading
    /// has left the window, until Reset.
    /// </summary>
    public List<float> m_ListMaxDoserateDataFloat;
    /// <summary>
    /// Largest window length kept per detector. PushData reads it on every call, so a new value
    /// takes effect at the next push.
    /// </summary>
    public int m_CacheCountUpBound;
    public int m_SerialPortID;
    
    public CachedDoserateDataForAxiPlotX()
    {
        m_ListCaheDoserate_FloatData1 = new List<float>();
        m_ListCaheDoserate_FloatData2 = new List<float>();
        m_ListCaheDoserate_FloatData3 = new List<float>();
        m_ListCaheDoserate_FloatData4 = new List<float>();
        m_ListCaheDoserate_FloatData5 = new List<float>();
        m_ListCaheDoserate_FloatData6 = new List<float>();
        m_ListCaheDoserate_FloatData7 = new List<float>();
        m_ListCaheDoserate_FloatData8 = new List<float>();


        m_CacheCount_Data1 = 0;
        m_CacheCount_Data2 = 0;
        m_CacheCount_Data3 = 0;
        m_CacheCount_Data4 = 0;
        m_CacheCount_Data5 = 0;
        m_CacheCount_Data6 = 0;
        m_CacheCount_Data7 = 0;
        m_CacheCount_Data8 = 0;

        m_ListMaxDoserateDataFloat = new List<float>();
        // Eight zero slots, so PushData can index m_ListMaxDoserateDataFloat[0] to [7] without
        // growing the list.
        for (uint Index2 = 0; Index2 < 8; Index2++)
        {
            m_ListMaxDoserateDataFloat.Add(0);
        }

        // A 62-sample window: after 70 pushes, each window holds pushes 9 to 70.
        m_CacheCountUpBound =60+2;
        m_SerialPortID = -1;
    }

    /// <summary>
    /// Clears all windows and counters and rebuilds the peak list with eight zeros, so peak
    /// tracking starts again from 0.
    /// </summary>
    public void Reset()
    {
        m_ListCaheDoserate_FloatData1.Clear();
        m_ListCaheDoserate_FloatData2.Clear();
        m_ListCaheDoserate_FloatData3.Clear();
        m_ListCaheDoserate_FloatData4.Clear();
        m_ListCaheDoserate_FloatData5.Clear();
        m_ListCaheDoserate_FloatData6.Clear();
        m_ListCaheDoserate_FloatData7.Clear();
        m_ListCaheDoserate_FloatData8.Clear();


        m_CacheCount_Data1 = 0;
        m_CacheCount_Data2 = 0;
        m_CacheCount_Data3 = 0;
        m_CacheCount_Data4 = 0;
        m_CacheCount_Data5 = 0;
        m_CacheCount_Data6 = 0;
        m_CacheCount_Data7 = 0;
        m_CacheCount_Data8 = 0;

        // Clearing and then re-adding still leaves exactly eight slots, which PushData indexes
        // directly.
        m_ListMaxDoserateDataFloat.Clear();
        for (uint Index2 = 0; Index2 < 8; Index2++)
        {
            m_ListMaxDoserateDataFloat.Add(0);
        }
    }

    /// <summary>
    /// Reads ArrayDoserateFloat[0] to [7], so the array needs at least eight elements or an
    /// IndexOutOfRangeException is thrown partway through. For each detector it appends the
    /// reading, trims the window, and then scans the whole window to raise that detector's peak.
    /// </summary>
    public void PushData(float[] ArrayDoserateFloat, int DetectorCount)
    {
        // Every reading is stored, including values at or above 4.2949675E+06. The limit only
        // keeps such values out of the peak, while they still take up window slots.
        m_ListCaheDoserate_FloatData1.Add(ArrayDoserateFloat[0]);
        m_CacheCount_Data1++;
        // Once the window is full, this loop normally removes just the oldest entry: with bound 62
        // and count 63, it does one RemoveAt(0) and leaves 62. If the bound was lowered, several
        // entries go in one call.
        while (m_CacheCount_Data1 > m_CacheCountUpBound)
        {
            m_CacheCount_Data1--;
            m_ListCaheDoserate_FloatData1.RemoveAt(0);
        }

        //输出最大剂量率

        for (int tempIndex0 = 0; tempIndex0 < m_ListCaheDoserate_FloatData1.Count; tempIndex0++)
        {
            // A value replaces the peak only if it is above the current peak and below
            // 4.2949675E+06. For example, with a peak of 3.5, the window [2, 5, 4.3E+06] raises
            // the peak to 5 and ignores the last value. Because the peak carries over between
            // calls, the scan mostly rechecks values it has already seen.
            if ((m_ListMaxDoserateDataFloat[0] < m_ListCaheDoserate_FloatData1[tempIndex0])
                && (m_ListCaheDoserate_FloatData1[tempIndex0] < 4.2949675E+06f))
            {
                m_ListMaxDoserateDataFloat[0] = m_ListCaheDoserate_FloatData1[tempIndex0];
            }
        }

     #region 2014年10月26日，多探头极大值显示格式修改
        // Detectors two to eight repeat the same append, trim and peak steps, each with its own
        // list and counter and with the peak index one below its detector number.
        m_ListCaheDoserate_FloatData2.Add(ArrayDoserateFloat[1]);
        m_CacheCount_Data2++;
        while (m_CacheCount_Data2 > m_CacheCountUpBound)
        {
            m_CacheCount_Data2--;
            m_ListCaheDoserate_FloatData2.RemoveAt(0);
        }
        //输出最大剂量率

        for (int tempIndex0 = 0; tempIndex0 < m_ListCaheDoserate_FloatData2.Count; tempIndex0++)
        {
            if ((m_ListMaxDoserateDataFloat[1] < m_ListCaheDoserate_FloatData2[tempIndex0])
                && (m_ListCaheDoserate_FloatData2[tempIndex0] < 4.2949675E+06f))
            {
                m_ListMaxDoserateDataFloat[1] = m_ListCaheDoserate_FloatData2[tempIndex0];
            }
        }


        m_ListCaheDoserate_FloatData3.Add(ArrayDoserateFloat[2]);
        m_CacheCount_Data3++;
        while (m_CacheCount_Data3 > m_CacheCountUpBound)
        {
            m_CacheCount_Data3--;
            m_ListCaheDoserate_FloatData3.RemoveAt(0);
        }
        //输出最大剂量率

        for (int tempIndex0 = 0; tempIndex0 < m_ListCaheDoserate_FloatData3.Count; tempIndex0++)
        {
            if ((m_ListMaxDoserateDataFloat[2] < m_ListCaheDoserate_FloatData3[tempIndex0])
                && (m_ListCaheDoserate_FloatData3[tempIndex0] < 4.2949675E+06f))
            {
                m_ListMaxDoserateDataFloat[2] = m_ListCaheDoserate_FloatData3[tempIndex0];
            }
        }


        // The fourth detector uses peak slot 3; its counter and list must stay paired, or the trim
        // loop removes the wrong number of entries.
        m_ListCaheDoserate_FloatData4.Add(ArrayDoserateFloat[3]);
        m_CacheCount_Data4++;
        while (m_CacheCount_Data4 > m_CacheCountUpBound)
        {
            m_CacheCount_Data4--;
            m_ListCaheDoserate_FloatData4.RemoveAt(0);
        }

        //输出最大剂量率

        for (int tempIndex0 = 0; tempIndex0 < m_ListCaheDoserate_FloatData4.Count; tempIndex0++)
        {
            if ((m_ListMaxDoserateDataFloat[3] < m_ListCaheDoserate_FloatData4[tempIndex0])
                && (m_ListCaheDoserate_FloatData4[tempIndex0] < 4.2949675E+06f))
            {
                m_ListMaxDoserateDataFloat[3] = m_ListCaheDoserate_FloatData4[tempIndex0];
            }
        }


        m_ListCaheDoserate_FloatData5.Add(ArrayDoserateFloat[4]);
        m_CacheCount_Data5++;
        while (m_CacheCount_Data5 > m_CacheCountUpBound)
        {
            m_CacheCount_Data5--;
            m_ListCaheDoserate_FloatData5.RemoveAt(0);
        }
        //输出最大剂量率

        for (int tempIndex0 = 0; tempIndex0 < m_ListCaheDoserate_FloatData5.Count; tempIndex0++)
        {
            if ((m_ListMaxDoserateDataFloat[4] < m_ListCaheDoserate_FloatData5[tempIndex0])
                && (m_ListCaheDoserate_FloatData5[tempIndex0] < 4.2949675E+06f))
            {
                m_ListMaxDoserateDataFloat[4] = m_ListCaheDoserate_FloatData5[tempIndex0];
            }
        }


        m_ListCaheDoserate_FloatData6.Add(ArrayDoserateFloat[5]);
        m_CacheCount_Data6++;
        while (m_CacheCount_Data6 > m_CacheCountUpBound)
        {
            m_CacheCount_Data6--;
            m_ListCaheDoserate_FloatData6.RemoveAt(0);
        }
        //输出最大剂量率

        for (int tempIndex0 = 0; tempIndex0 < m_ListCaheDoserate_FloatData6.Count; tempIndex0++)
        {
            if ((m_ListMaxDoserateDataFloat[5] < m_ListCaheDoserate_FloatData6[tempIndex0])
                && (m_ListCaheDoserate_FloatData6[tempIndex0] < 4.2949675E+06f))
            {
                m_ListMaxDoserateDataFloat[5] = m_ListCaheDoserate_FloatData6[tempIndex0];
            }
        }

        m_ListCaheDoserate_FloatData7.Add(ArrayDoserateFloat[6]);
        m_CacheCount_Data7++;
        while (m_CacheCount_Data7 > m_CacheCountUpBound)
        {
            m_CacheCount_Data7--;
            m_ListCaheDoserate_FloatData7.RemoveAt(0);
        }
        //输出最大剂量率

        for (int tempIndex0 = 0; tempIndex0 < m_ListCaheDoserate_FloatData7.Count; tempIndex0++)
        {
            if ((m_ListMaxDoserateDataFloat[6] < m_ListCaheDoserate_FloatData7[tempIndex0])
                && (m_ListCaheDoserate_FloatData7[tempIndex0] < 4.2949675E+06f))
            {
                m_ListMaxDoserateDataFloat[6] = m_ListCaheDoserate_FloatData7[tempIndex0];
            }
        }

        m_ListCaheDoserate_FloatData8.Add(ArrayDoserateFloat[7]);
        m_CacheCount_Data8++;
        while (m_CacheCount_Data8 > m_CacheCountUpBound)
        {
            m_CacheCount_Data8--;
            m_ListCaheDoserate_FloatData8.RemoveAt(0);
        }
        //输出最大剂量率

        for (int tempIndex0 = 0; tempIndex0 < m_ListCaheDoserate_FloatData8.Count; tempIndex0++)
        {
            // Index 7 is the last of the eight peak slots that the constructor and Reset create.
            if ((m_ListMaxDoserateDataFloat[7] < m_ListCaheDoserate_FloatData8[tempIndex0])
                && (m_ListCaheDoserate_FloatData8[tempIndex0] < 4.2949675E+06f))
            {
                m_ListMaxDoserateDataFloat[7] = m_ListCaheDoserate_FloatData8[tempIndex0];
            }
        }
#endregion 
    }
}

/// <summary>
/// Keeps the same eight per-detector windows, but instead of a peak it stores a moving average of
/// each window after every PushData. Readings at or above 4.2949675E+06 are never stored, so they
/// never enter an average.
/// </summary>
public class CachedDoserateDataForSmooth
{
    public List<float> m_ListCaheDoserate_FloatData1;
    public List<float> m_ListCaheDoserate_FloatData2;
    public List<float> m_ListCaheDoserate_FloatData3;
    public List<float> m_ListCaheDoserate_FloatData4;
    public List<float> m_ListCaheDoserate_FloatData5;
    public List<float> m_ListCaheDoserate_FloatData6;
    public List<float> m_ListCaheDoserate_FloatData7;
    public List<float> m_ListCaheDoserate_FloatData8;

    public int m_CacheCount_Data1;
    public int m_CacheCount_Data2;
    public int m_CacheCount_Data3;
    public int m_CacheCount_Data4;
    public int m_CacheCount_Data5;
    public int m_CacheCount_Data6;
    public int m_CacheCount_Data7;
    public int m_CacheCount_Data8;

    /// <summary>
    /// Eight averages, where index i belongs to detector i+1. PushData recomputes each one from the
    /// full window on every call.
    /// </summary>
    public List<float> m_ListDoserateDataFloat_Smooth;
    public int m_CacheCountUpBound;
    public int m_SerialPortID;

    public CachedDoserateDataForSmooth()
    {
        m_ListCaheDoserate_FloatData1 = new List<float>();
        m_ListCaheDoserate_FloatData2 = new List<float>();
        m_ListCaheDoserate_FloatData3 = new List<float>();
        m_ListCaheDoserate_FloatData4 = new List<float>();
        m_ListCaheDoserate_FloatData5 = new List<float>();
        m_ListCaheDoserate_FloatData6 = new List<float>();
        m_ListCaheDoserate_FloatData7 = new List<float>();
        m_ListCaheDoserate_FloatData8 = new List<float>();


        m_CacheCount_Data1 = 0;
        m_CacheCount_Data2 = 0;
        m_CacheCount_Data3 = 0;
        m_CacheCount_Data4 = 0;
        m_CacheCount_Data5 = 0;
        m_CacheCount_Data6 = 0;
        m_CacheCount_Data7 = 0;
        m_CacheCount_Data8 = 0;

        // Eight slots, so PushData can assign indexes 0 to 7 directly.
        m_ListDoserateDataFloat_Smooth = new List<float>();
        for (uint Index2 = 0; Index2 < 8; Index2++)
        {
            m_ListDoserateDataFloat_Smooth.Add(0);
        }

        // A 60-sample window that SetCacheCountUpBound can change later.
        m_CacheCountUpBound = 60;
        m_SerialPortID = -1;
    }

    /// <summary>
    /// Leaves the eight averages at 0 until the next PushData recomputes them from the emptied
    /// windows.
    /// </summary>
    public void Reset()
    {
        m_ListCaheDoserate_FloatData1.Clear();
        m_ListCaheDoserate_FloatData2.Clear();
        m_ListCaheDoserate_FloatData3.Clear();
        m_ListCaheDoserate_FloatData4.Clear();
        m_ListCaheDoserate_FloatData5.Clear();
        m_ListCaheDoserate_FloatData6.Clear();
        m_ListCaheDoserate_FloatData7.Clear();
        m_ListCaheDoserate_FloatData8.Clear();


        m_CacheCount_Data1 = 0;
        m_CacheCount_Data2 = 0;
        m_CacheCount_Data3 = 0;
        m_CacheCount_Data4 = 0;
        m_CacheCount_Data5 = 0;
        m_CacheCount_Data6 = 0;
        m_CacheCount_Data7 = 0;
        m_CacheCount_Data8 = 0;

        m_ListDoserateDataFloat_Smooth.Clear();
        for (uint Index2 = 0; Index2 < 8; Index2++)
        {
            m_ListDoserateDataFloat_Smooth.Add(0);
        }
    }

    /// <summary>
    /// Needs at least eight elements in ArrayDoserateFloat, like the plot cache. For each detector,
    /// a valid reading is appended and the window trimmed, and then the sum of the window is
    /// divided by its Count.
    /// </summary>
    public void PushData(float[] ArrayDoserateFloat, int DetectorCount)
    {
        // A single sum is shared by all eight detectors, so it is reset to zero before each
        // detector's loop.
        float tempTotalValue = 0;

        
        // A rejected reading is dropped before it is stored, but the average below is still
        // recomputed from the unchanged window, so the previous average is written again. Because
        // the literal has no f suffix, the comparison is done in double.
        if (ArrayDoserateFloat[0] < 4.2949675E+06)
        {
            m_ListCaheDoserate_FloatData1.Add(ArrayDoserateFloat[0]);
            m_CacheCount_Data1++;
            // Trimming happens only when a reading was accepted, so a lowered bound shrinks a
            // window only on that detector's next valid reading.
            while (m_CacheCount_Data1 > m_CacheCountUpBound)
            {
                m_CacheCount_Data1--;
                m_ListCaheDoserate_FloatData1.RemoveAt(0);
            }
        }
        
        tempTotalValue = 0;
        for (int tempIndex0 = 0; tempIndex0 < m_ListCaheDoserate_FloatData1.Count; tempIndex0++)
        {
            tempTotalValue += m_ListCaheDoserate_FloatData1[tempIndex0];
        }

        // With bound 60, the window [2, 4] and a reading of 6 give [2, 4, 6] and an average of 4.
        // With bound 2, the 2 is dropped and the average becomes 5. If no valid reading has ever
        // been stored for a detector, Count is 0 and the float division 0/0 gives NaN instead of
        // throwing.
        m_ListDoserateDataFloat_Smooth[0] = tempTotalValue / m_ListCaheDoserate_FloatData1.Count;

        // Detectors two to eight each repeat the check, trim, sum and divide steps, using their
        // own list and counter and average slot one below their detector number.
        if (ArrayDoserateFloat[1] < 4.2949675E+06)
        {
            m_ListCaheDoserate_FloatData2.Add(ArrayDoserateFloat[1]);
            m_CacheCount_Data2++;
            while (m_CacheCount_Data2 > m_CacheCountUpBound)
            {
                m_CacheCount_Data2--;
                m_ListCaheDoserate_FloatData2.RemoveAt(0);
            }
        }

        tempTotalValue = 0;
        for (int tempIndex0 = 0; tempIndex0 < m_ListCaheDoserate_FloatData2.Count; tempIndex0++)
        {
            tempTotalValue += m_ListCaheDoserate_FloatData2[tempIndex0];
        }

        m_ListDoserateDataFloat_Smooth[1] = tempTotalValue / m_ListCaheDoserate_FloatData2.Count;


        if (ArrayDoserateFloat[2] < 4.2949675E+06)
        {
            m_ListCaheDoserate_FloatData3.Add(ArrayDoserateFloat[2]);
            m_CacheCount_Data3++;
            while (m_CacheCount_Data3 > m_CacheCountUpBound)
            {
                m_CacheCount_Data3--;
                m_ListCaheDoserate_FloatData3.RemoveAt(0);
            }
        }

        tempTotalValue = 0;
        for (int tempIndex0 = 0; tempIndex0 < m_ListCaheDoserate_FloatData3.Count; tempIndex0++)
        {
            tempTotalValue += m_ListCaheDoserate_FloatData3[tempIndex0];
        }

        m_ListDoserateDataFloat_Smooth[2] = tempTotalValue / m_ListCaheDoserate_FloatData3.Count;

        if (ArrayDoserateFloat[3] < 4.2949675E+06)
        {
            m_ListCaheDoserate_FloatData4.Add(ArrayDoserateFloat[3]);
            m_CacheCount_Data4++;
            while (m_CacheCount_Data4 > m_CacheCountUpBound)
            {
                m_CacheCount_Data4--;
                m_ListCaheDoserate_FloatData4.RemoveAt(0);
            }
        }

        tempTotalValue = 0;
        for (int tempIndex0 = 0; tempIndex0 < m_ListCaheDoserate_FloatData4.Count; tempIndex0++)
        {
            tempTotalValue += m_ListCaheDoserate_FloatData4[tempIndex0];
        }

        m_ListDoserateDataFloat_Smooth[3] = tempTotalValue / m_ListCaheDoserate_FloatData4.Count;

        // The fifth detector writes slot 4. An out-of-range reading here leaves its window and its
        // average unchanged, independent of the other detectors.
        if (ArrayDoserateFloat[4] < 4.2949675E+06)
        {
            m_ListCaheDoserate_FloatData5.Add(ArrayDoserateFloat[4]);
            m_CacheCount_Data5++;
            while (m_CacheCount_Data5 > m_CacheCountUpBound)
            {
                m_CacheCount_Data5--;
                m_ListCaheDoserate_FloatData5.RemoveAt(0);
            }
        }

        tempTotalValue = 0;
        for (int tempIndex0 = 0; tempIndex0 < m_ListCaheDoserate_FloatData5.Count; tempIndex0++)
        {
            tempTotalValue += m_ListCaheDoserate_FloatData5[tempIndex0];
        }

        m_ListDoserateDataFloat_Smooth[4] = tempTotalValue / m_ListCaheDoserate_FloatData5.Count;


        if (ArrayDoserateFloat[5] < 4.2949675E+06)
        {
            m_ListCaheDoserate_FloatData6.Add(ArrayDoserateFloat[5]);
            m_CacheCount_Data6++;
            while (m_CacheCount_Data6 > m_CacheCountUpBound)
            {
                m_CacheCount_Data6--;
                m_ListCaheDoserate_FloatData6.RemoveAt(0);
            }
        }

        tempTotalValue = 0;
        for (int tempIndex0 = 0; tempIndex0 < m_ListCaheDoserate_FloatData6.Count; tempIndex0++)
        {
            tempTotalValue += m_ListCaheDoserate_FloatData6[tempIndex0];
        }

        m_ListDoserateDataFloat_Smooth[5] = tempTotalValue / m_ListCaheDoserate_FloatData6.Count;



        if (ArrayDoserateFloat[6] < 4.2949675E+06)
        {
            m_ListCaheDoserate_FloatData7.Add(ArrayDoserateFloat[6]);
            m_CacheCount_Data7++;
            while (m_CacheCount_Data7 > m_CacheCountUpBound)
            {
                m_CacheCount_Data7--;
                m_ListCaheDoserate_FloatData7.RemoveAt(0);
            }
        }

        tempTotalValue = 0;
        for (int tempIndex0 = 0; tempIndex0 < m_ListCaheDoserate_FloatData7.Count; tempIndex0++)
        {
            tempTotalValue += m_ListCaheDoserate_FloatData7[tempIndex0];
        }

        m_ListDoserateDataFloat_Smooth[6] = tempTotalValue / m_ListCaheDoserate_FloatData7.Count;

        

        // The eighth detector writes slot 7, the last of the eight slots that the constructor and
        // Reset create.
        if (ArrayDoserateFloat[7] < 4.2949675E+06)
        {
            m_ListCaheDoserate_FloatData8.Add(ArrayDoserateFloat[7]);
            m_CacheCount_Data8++;
            // After SetCacheCountUpBound lowers the bound, this loop can remove many entries in
            // one call. For example, 60 stored samples and a bound of 10 leave the newest 10.
            while (m_CacheCount_Data8 > m_CacheCountUpBound)
            {
                m_CacheCount_Data8--;
                m_ListCaheDoserate_FloatData8.RemoveAt(0);
            }
        }

        tempTotalValue = 0;
        for (int tempIndex0 = 0; tempIndex0 < m_ListCaheDoserate_FloatData8.Count; tempIndex0++)
        {
            tempTotalValue += m_ListCaheDoserate_FloatData8[tempIndex0];
        }

        // Summing in float means a window of 60 large readings can lose low-order digits before
        // the division.
        m_ListDoserateDataFloat_Smooth[7] = tempTotalValue / m_ListCaheDoserate_FloatData8.Count;

        
    }

    /// <summary>
    /// No range check is made, and the bound must not be negative. When the bound is lowered below
    /// the current buffer length, the next valid reading of each detector drops its oldest samples
    /// down to the new bound, so a buffer holding 60 samples keeps the last 10 for a bound of 10.
    /// </summary>
    public void SetCacheCountUpBound(int TempCacheCountUpBound)
    {
        m_CacheCountUpBound = TempCacheCountUpBound;
    }
}
