/*
 * Holds drawing data in public lists that callers fill directly: texts, values, positions,
 * alignments, angles and a list of float lists. GraphType names four shape kinds.
 */
using System;
using System.Collections.Generic;

namespace ReportExchange
{
    public class VarPos
    {
        public float X;
        public float Y;
    }

    public class ARSteelGraphInfo
    {
        public List<String> m_varList = new List<String>();
        public List<String> m_valList = new List<String>();
        public List<VarPos> m_varPosList = new List<VarPos>();
        public List<int> m_textAligh = new List<int>();
        public List<double> m_textDegree = new List<double>();

        public enum GraphType
        {
            Line = 0,
            Arc = 1,
            Dotling = 2,
            poly = 3
        };

        public List<List<float>> m_graphList = new List<List<float>>();

        /// <summary>
        /// After this runs, every list field is null, so any later access throws
        /// NullReferenceException. m_textAligh and m_textDegree are nulled without being cleared
        /// first.
        /// </summary>
        public void _Dispose()
        {
            m_valList.Clear();
            m_valList = null;
            m_varList.Clear();
            m_varList = null;
            m_varPosList.Clear();
            m_varPosList = null;
            m_textAligh = null;
            m_textDegree = null;
            m_graphList.Clear();
            m_graphList = null;
        }

        public ARSteelGraphInfo()
        {
        }
    }
}
