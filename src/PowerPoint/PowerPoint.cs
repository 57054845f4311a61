/*
 * Declares a smaller set of the PowerPoint COM interfaces under the PowerPoint namespace, each
 * with the same Guid and dispatch ids as its counterpart in Microsoft.Office.Interop.PowerPoint.
 * It is enough to read the active window, presentation, file name, slide count and current show
 * slide, and to move a running show forward, back or out of the show. As in that namespace,
 * Application, Presentation and Slide only rename _Application, _Presentation and _Slide.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Security.Permissions;
namespace PowerPoint
{
    [TypeIdentifier]
    [Guid("91493457-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    [DefaultMember("Caption")]
    public interface DocumentWindow
    {
        /// <summary>
        /// Only Presentation is declared here, so this window leads only to its presentation.
        /// </summary>
        [DispId(2005)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Presentation Presentation
        {
            [DispId(2005)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Holds the current Slide and the Next, Previous and Exit moves of a running show.
    /// </summary>
    [TypeIdentifier]
    [Guid("91493459-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface SlideShowView
    {
        [DispId(2004)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Slide Slide
        {
            [DispId(2004)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2019)]
        void Next();

        [DispId(2020)]
        void Previous();

        [DispId(2025)]
        void Exit();
    }

    [TypeIdentifier]
    [Guid("91493453-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface SlideShowWindow
    {
        /// <summary>
        /// View is the only route here from a show window to its slide.
        /// </summary>
        [DispId(2003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SlideShowView View
        {
            [DispId(2003)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [TypeIdentifier]
    [Guid("91493456-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface SlideShowWindows : Collection, IEnumerable
    {
        /// <summary>
        /// Items are reached only through this int indexer with DispId 0.
        /// </summary>
        [DispId(0)]
        SlideShowWindow this[[In] int Index]
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Declares only Count, so through this interface slides can be counted but not fetched.
    /// </summary>
    [TypeIdentifier]
    [Guid("91493469-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    [DefaultMember("Item")]
    public interface Slides : Collection, IEnumerable
    {
        [DispId(11)]
        int Count
        {
            [DispId(11)]
            get;
        }
    }

    [TypeIdentifier]
    [Guid("91493442-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    [DefaultMember("Name")]
    public interface _Application
    {
        /// <summary>
        /// ActiveWindow, ActivePresentation and SlideShowWindows are the three entry points;
        /// Version gives the application's version text as a BSTR.
        /// </summary>
        [DispId(2004)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DocumentWindow ActiveWindow
        {
            [DispId(2004)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2005)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Presentation ActivePresentation
        {
            [DispId(2005)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2006)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SlideShowWindows SlideShowWindows
        {
            [DispId(2006)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2014)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Version
        {
            [DispId(2014)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }

    [TypeIdentifier]
    [Guid("9149349D-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface _Presentation
    {
        [DispId(2011)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Slides Slides
        {
            [DispId(2011)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The presentation's full name, returned as a BSTR.
        /// </summary>
        [DispId(2024)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FullName
        {
            [DispId(2024)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Leads from a presentation to its show window and, through View, to the current Slide.
        /// </summary>
        [DispId(2047)]
        [return: MarshalAs(UnmanagedType.Interface)]
        SlideShowWindow SlideShowWindow
        {
            [DispId(2047)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    [TypeIdentifier]
    [Guid("9149346A-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface _Slide
    {
        /// <summary>
        /// DispId 2018 must match PowerPoint's SlideIndex; the property is read-only here.
        /// </summary>
        [DispId(2018)]
        int SlideIndex
        {
            [DispId(2018)]
            get;
        }
    }

    /// <summary>
    /// Empty base shared by SlideShowWindows and Slides, adding only IEnumerable.
    /// </summary>
    [TypeIdentifier]
    [Guid("91493450-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface Collection : IEnumerable
    {
    }

    [TypeIdentifier]
    [Guid("91493442-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface Application : _Application
    {
    }

    [TypeIdentifier]
    [Guid("9149349D-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface Presentation : _Presentation
    {
    }

    [TypeIdentifier]
    [Guid("9149346A-5A91-11CF-8700-00AA0060263B")]
    [ComImport]
    public interface Slide : _Slide
    {
    }
}
