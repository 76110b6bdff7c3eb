using System.Text;

namespace ReportExchange
{
    /// <summary>
    /// The steel-picture drawing library that CSteelPicLibFace and CSteelPicStringFormat load, and
    /// the export that hands out its IDrawSteelPic interface.
    /// </summary>
    internal static class SteelPicLibrary
    {
        internal const string FileName = "SteelPicDraw.dll";
        internal const string InterfaceExport = "GetDrawSteelPic";

        /// <summary>
        /// Loads the library and takes its interface. A missing library gives a null handle, a
        /// missing export a null interface.
        /// </summary>
        internal static unsafe HINSTANCE__* Load(out IDrawSteelPic* drawInterface)
        {
            drawInterface = null;
            HINSTANCE__* module;
            fixed (byte* name = Encoding.ASCII.GetBytes(FileName + "\0"))
            {
                module = Module1.LoadLibraryA((sbyte*)name);
            }
            if (module != null)
            {
                fixed (byte* export = Encoding.ASCII.GetBytes(InterfaceExport + "\0"))
                {
                    var getInterface = (delegate*<IDrawSteelPic*>)Module1.GetProcAddress(module, (sbyte*)export);
                    if (getInterface != null)
                    {
                        drawInterface = getInterface();
                    }
                }
            }
            return module;
        }
    }

    public partial class CSteelPicLibFace
    {
        unsafe void Init()
        {
            m_hModule = SteelPicLibrary.Load(out m_pPicDrawInterface);
        }
    }

    public partial class CSteelPicStringFormat
    {
        unsafe void Init()
        {
            m_hModule = SteelPicLibrary.Load(out m_pPicDrawInterface);
        }
    }
}
