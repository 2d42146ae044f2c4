/*
 * Checks by reflection that the interface OfisMain names OfisMainClass as its coclass and shares
 * IOfisMain's GUID. It also checks that OfisMainClass declares as many public instance methods as
 * IOfisMain, each matching by name and DispId.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Ofis;
using Xunit;

public class OfisTests
{
    [Fact]
    public void OfisMainIsJoinedToItsClassAndTheDispIdsMatch()
    {
        Assert.Equal(typeof(OfisMainClass), ((CoClassAttribute)Attribute.GetCustomAttribute(typeof(OfisMain), typeof(CoClassAttribute))).CoClass);
        Assert.Equal(typeof(IOfisMain).GUID, typeof(OfisMain).GUID);
        MethodInfo[] methods = typeof(OfisMainClass).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        Assert.Equal(typeof(IOfisMain).GetMethods().Length, methods.Length);
        foreach (MethodInfo m in methods)
        {
            MethodInfo i = typeof(IOfisMain).GetMethod(m.Name);
            Assert.True(i != null, m.Name);
            Assert.True(DispId(i) == DispId(m), m.Name);
        }
    }

    private static int DispId(MethodInfo m)
    {
        // A method without DispIdAttribute makes this line throw, which fails the test.
        return ((DispIdAttribute)Attribute.GetCustomAttribute(m, typeof(DispIdAttribute))).Value;
    }
}
