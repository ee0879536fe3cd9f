using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using HardwareInventory;
using Xunit;

public class LicenceTests
{
    [Fact]
    public void LicenceMarkedClassesAreRefusedWithoutALicenceFile()
    {
        // RuntimeBootstrap carries [LicenseProvider(typeof(Licensing.AppLicenseProvider))].
        Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(RuntimeBootstrap)));
        // IntArrayExtensions checks in its static constructor, through the token resolver.
        Assert.Throws<TypeInitializationException>(() => IntArrayExtensions.ToString1(new[] { 1, 2 }));
    }

    [Fact]
    public void CrcOfTheCheckValueIsTheStandardOne()
    {
        AdapterHost.CacheStore.ReportPolynomial();
        byte[] crc = AdapterHost.CacheStore.ComputeCrc32(Encoding.ASCII.GetBytes("123456789"));
        Assert.Equal(0xCBF43926u, BitConverter.ToUInt32(crc, 0));
    }

    [Fact]
    public void Md5SignatureVerifiesOnlyForItsOwnData()
    {
        var signer = new RSACryptoServiceProvider(1024);
        byte[] data = Encoding.ASCII.GetBytes("licence");
        byte[] signature = signer.SignData(data, new MD5CryptoServiceProvider());
        var rsa = new AdapterHost.ManagedRsa();
        rsa.ImportParameters(signer.ExportParameters(false));
        Assert.True(rsa.VerifyHash(data, signature));
        Assert.False(rsa.VerifyHash(Encoding.ASCII.GetBytes("licencf"), signature));
    }

    [Fact]
    public void RepeatedSectionReplacesTheEarlierOne()
    {
        var doc = new AdapterHost.ContentWriter(new StringReader("; top\n[a]\nk = 1\n[b]\nk = 3\n[a]\nk = 2\n"));
        Assert.Equal(2, doc.Records().Count);
        Assert.Equal("2", doc.Records().GetChild("a").GetAttribute("k"));
        Assert.Throws<NullReferenceException>(() => new AdapterHost.ContentWriter(new StringReader("k = 1\n")));
    }
}
