/*
 * Checks that the built NikonDSLR assembly loads by name and carries the expected assembly
 * version, title and file version attributes.
 */
using System;
using System.Reflection;
using Xunit;

namespace Tests;

public class NikonDSLRTests
{
  [Fact]
  public void BuiltAssemblyCarriesItsIdentity()
  {
    Assembly assembly = Assembly.Load("NikonDSLR");
    Assert.Equal(new Version(0, 5, 318, 0), assembly.GetName().Version);
    Assert.Equal("NikonDSLR", assembly.GetCustomAttribute<AssemblyTitleAttribute>().Title);
    Assert.Equal("0.5.0.318", assembly.GetCustomAttribute<AssemblyFileVersionAttribute>().Version);
  }
}
