using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("MyOrganizer")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("EvmeLia")]
[assembly: AssemblyProduct("MyOrganizer")]
[assembly: AssemblyCopyright("Copyright © EvmeLia 2014")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

// The tests reach the internal Settings, helpers and forms.
[assembly: InternalsVisibleTo("MyOrganizer.Tests")]

// The following GUID is for the ID of the typelib if this project is exposed to COM
[assembly: Guid("9b4e82f1-64d7-4e1d-9a63-ef42f742b2f9")]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersion("2014.3.22.1614")]
[assembly: AssemblyFileVersion("2014.3.22.1614")]
