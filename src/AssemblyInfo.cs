using System;
using System.Reflection;
using System.Runtime.InteropServices;

//
// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
//
// Review the values of the assembly attributes

[assembly: AssemblyTitle("MfgConnect-TALNELIA")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("SOLSAREN Canada")]
[assembly: AssemblyProduct("MfgConnect-TALNELIA")]
[assembly: AssemblyCopyright("Copyright Â© 2020")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

// The following GUID is for the ID of the typelib if this project is exposed to COM
[assembly: Guid("6c9b7729-0fd1-467b-93eb-a375d10fb72a")]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersion("2.19.3.9188")]
[assembly: AssemblyFileVersion("2.19.3.9188")]
