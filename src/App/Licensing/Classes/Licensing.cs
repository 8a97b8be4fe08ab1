using System;
using System.IO;
using System.Xml.Serialization;
using System.Security.Cryptography;



namespace Talnelia.App.Licensing.Classes
{
  class Licensing
  {
    public Licensing()
    {

    }

    /// <summary> Get Machine Key Encoded with seed parameter, seed must be hard coded </summary>
    /// <param name="seed">Seed must be hard coded and should not be on *.config file </param>
    public static string GetMachineKey(string seed)
    {
      string machinekey = "";
      while (machinekey.Length < 20)
      {
        // Upper-casing the machine name means the key does not change with the case Windows
        // reports the name in.
        machinekey = Util.Text.Sha1(seed, Environment.MachineName.ToUpper(), "");
        machinekey += Util.Text.Sha1(machinekey, "", "");
        // Dropping these characters can leave fewer than 20, but the loop recomputes the same
        // value each pass, so it only ends if one pass keeps at least 20.
        machinekey = machinekey.ToUpper().Replace("I", "").Replace("0", "").Replace("A", "").Replace("C", "").Replace("E", "").Replace("F", "").Replace("1", "").Replace("G", "").Replace("6", "").Replace("H", "").Replace("9", "").Replace("K", "").Replace("O", "");
      }
      // Takes the first 20 kept characters as four groups of five behind the "A4" prefix, e.g.
      // "A4xxxxx-xxxxx-xxxxx-xxxxx".
      return String.Format("A4{0}-{1}-{2}-{3}", machinekey.Substring(0, 5), machinekey.Substring(5, 5), machinekey.Substring(10, 5), machinekey.Substring(15, 5));
    }

    /// <summary> Generate a license Hash </summary>
    /// <param name="privatekey">PrivateKey</param>
    /// <param name="licenseData">License data</param>
    /// <param name="machineKey">machineKey</param>
    /// <returns>hash</returns>
    public static string GenerateLicenseHash(string privateKey, string licenseData, string machineKey)
    {
      StringReader reader = new StringReader(privateKey);
      RSAParameters xmlPrivateKey = (RSAParameters)new XmlSerializer(typeof(RSAParameters)).Deserialize(reader);
      RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
      rsa.ImportParameters(xmlPrivateKey);
      // The signed text mixes in the machine key, so a signature checks only on a computer whose
      // GetMachineKey(seed) gives that same key.
      string dataToVerify = Util.Text.Sha1(licenseData, "", machineKey);
      // Signer and verifier must both use Unicode bytes and SHA1, or a valid licence fails to
      // check.
      return Convert.ToBase64String(rsa.SignData(System.Text.Encoding.Unicode.GetBytes(dataToVerify), new SHA1CryptoServiceProvider()));
    }
    /// <summary> Check license against key, machine and hash </summary>
    /// <param name="publicKey">PublicKey</param>
    /// <param name="licenseData">Data</param>
    /// <param name="seed">Seed, must be hard coded in *.dll and not on *.config file</param>
    /// <returns>True if checks are good, false on error</returns>
    public static bool ValidateLicenseHash(string publicKey, string licenseData, string seed, string licenseHash, out string error)
    {
      error = "";
      // A null value passes this check and fails later inside the try blocks instead.
      if (licenseData == "" || licenseHash == "")
      {
        error = "missing license data";
        return false;
      }
      RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
      try
      {
        StringReader reader = new StringReader(publicKey);
        RSAParameters xmlPublicKey;
        xmlPublicKey = (RSAParameters)new XmlSerializer(typeof(RSAParameters)).Deserialize(reader);
        rsa.ImportParameters(xmlPublicKey);
      }
      catch (Exception)
      {
        error = "Invalid Key";
        return false;
      }

      // Rebuilds the machine key from this computer's name, so the seed must match the one used
      // when the licence was signed.
      string dataToVerify = Util.Text.Sha1(licenseData, "", GetMachineKey(seed));
      try
      {
        bool result = rsa.VerifyData(System.Text.Encoding.Unicode.GetBytes(dataToVerify), new SHA1CryptoServiceProvider(), Convert.FromBase64String(licenseHash));
        if (!result) error = "csp license data not validated";
        return result;
      }
      catch (System.FormatException)
      {
        error = "Activation is incomplete.";
        return false;
      }
      catch (System.Exception e)
      {
        error = e.Message;
        return false;

      }
    }


  }
}
