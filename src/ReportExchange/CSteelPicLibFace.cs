/*
 * Holds a loaded native library handle and a drawing interface pointer, and converts between
 * inches and points at a scale that starts at 96 points per inch. The constructor sets these
 * defaults before calling Init. Dispose and the finalizer both free the library through
 * OnFinalRelease.
 */
using ATL;
using Microsoft.VisualC;
using std;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace ReportExchange
{
    public partial class CSteelPicLibFace : IDisposable
    {
        /// <summary>
        /// A loaded native library, freed on Dispose or finalization.
        /// </summary>
        private unsafe HINSTANCE__* m_hModule;
        private unsafe IDrawSteelPic* m_pPicDrawInterface;
        private int Inch_to_Point;

        public unsafe CSteelPicLibFace()
        {
            m_hModule = null;
            m_pPicDrawInterface = null;
            // Default scale; SetInchToPoint replaces it, and both conversions read it.
            Inch_to_Point = 96;

            // Init runs after the defaults are set, so it sees null pointers and a scale of 96.
            Init();
        }

        ~CSteelPicLibFace()
        {
            Dispose(false);
        }

        [HandleProcessCorruptedStateExceptions]
        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                OnFinalRelease();
            }
            else
            {
                // On the finalizer path, the empty InternalFinalConstruct runs before the library
                // is freed.
                InternalFinalConstruct();
                OnFinalRelease();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private unsafe void OnFinalRelease()
        {
            HINSTANCE__* hModule = this.m_hModule;
            if (0 != (nint)hModule)
            {
                Module1.FreeLibrary(hModule);
                // Clearing the handle makes a second release do nothing.
                this.m_hModule = null;
            }
        }

        void InternalFinalConstruct()
        {

        }

        public int ToPoint(float fValue)
        {
            // Rounds up: 1.5 inches gives 144 points, and 0.01 inches gives 0.96, which rounds up
            // to 1.
            float fRes = Inch_to_Point * fValue;
            return (int)Math.Ceiling(fRes);
        }

        public float ToInch(int nValue)
        {
            // Divides as double: 100 points at 96 per inch gives about 1.0417. A scale of 0 gives
            // infinity, or NaN when nValue is also 0.
            return (float)((double)nValue / Inch_to_Point);
        }

        public void SetInchToPoint(int nValue)
        {
            Inch_to_Point = nValue;
        }
    }
}
