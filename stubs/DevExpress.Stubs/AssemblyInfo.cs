// Stand-in for DevExpress (assembly attributes): CLS-compliant, as the client's classes that derive from its types expect.
[assembly: System.CLSCompliant(true)]
