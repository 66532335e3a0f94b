using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using System;
using System.Diagnostics;
using System.Formats.Asn1;
using System.Text;
using System.Globalization;

namespace Quadaria.Utilities {
  public static partial class LicenseUtil {
    /// <summary>
    /// text that is displayed if a Grasshopper component
    /// has not been able to find the quadaria-dll
    /// </summary>
    public static string MissingQuadariaDllMsg {
      // Collapses every run of whitespace, line breaks included, to a single space, so the
      // indented verbatim literal becomes one line of text.
      get =>
    Regex.Replace(@"Grasshopper can not find a suitable version of ""quadaria.dll"".
                   Check whether you use Quadaria3D 64bit with Rhino 5 64bit
                   (it has 64 in its program name) and Quadaria3D 32 bit
                    with all other Rhino versions.
                    Try to uninstall and reinstall Quadaria3D.
                   If this does not help check out the trouble shooting section
                   of the manual.",
        @"\s+", " ")
      ;
    }
    /// <summary>
    /// text that is displayed, when trying to use License
    /// functionality that is not available in our free installation
    /// </summary>
    public static string ReinstallBeforeLicensing {
      get
        => Regex.Replace(
          @"WARNING: You have the FREE version of Quadaria3D installed.
                        Not all components are available even though you
                        activated your license. Install the TRIAL version
                        before activating your license in order to get the
                        full functionality of Quadaria3D.",
          @"\s+", " ");
    }

    /// <summary>
    /// text that is displayed if the user tries to use functionality that
    /// is not available due to an expired support period
    /// </summary>
    public static string LicenseNeedsUpgradeFor(string comp = null) {
      if (comp is null) {
        comp = "Load-case Combination Rules";
      }

      // Strips the suffix first so it isn't doubled: "Beam (Quadaria3D)" and "Beam" both give "The
      // 'Beam (Quadaria3D)'-component ...".
      comp = comp.Replace(" (Quadaria3D)", string.Empty);

      return Regex.Replace(
        @$"The '{comp} (Quadaria3D)'-component
                          is not covered by your license's support period.
                          For information on how to extend or renew the
                          support period please see www.structural-plugin.example",
        @"\s+", " ");
    }

    public static void ThrowLicenseNeedsUpgradeFor(string comp = null)
      => throw new Exception(LicenseNeedsUpgradeFor(comp));

    /// <summary>
    /// text that is displayed if this version of Quadaria is superseeded
    /// </summary>
    public static string NewerVerAvail {
      get
        => Regex.Replace(
          @$"For this component a newer version is available.
                  Please use that. What you see is a dummy-component
                  that does not produce any output.",
          @"\s+", " ");
    }

    public static string Version
      => FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;

    public static string MachineID(bool base64 = true) {
      var macs = MiniUtil.MacAddrs();
      string macStr = string.Join(";", macs);
      return base64 ? MiniUtil.AsBase64(Encoding.ASCII.GetBytes(macStr)) : macStr;
    }

    /// <summary>
    /// The key is read as hex with dashes ignored. The bytes that get hashed are the integer's
    /// big-endian bytes.
    /// </summary>
    public static byte[] HashHex<T>(string key) where T : HashAlgorithm {
      using var hasher = MiniUtil.CreateOrNewFor<T>();
      var encIdBytes =
        BigInteger.Parse(key.Replace("-", string.Empty), NumberStyles.HexNumber).ToByteArray();
      // BigInteger.ToByteArray returns little-endian bytes, so they are reversed to big-endian
      // before hashing.
      Array.Reverse(encIdBytes);
      return hasher.ComputeHash(encIdBytes);
    }

    public static byte[] HashHex(string key) =>
      HashHex<SHA256>(key);

    /// <summary>
    /// when Quadaria is run via IronPython the license id is embedded in
    /// the python executeable and not in the dll.
    /// </summary>
    public static string ReadLicenseIdFromExec() =>
      MiniUtil.ReadAsmAttributeFromExec("LicenseId").FirstOrDefault();

    /// <summary>
    /// As some IDEs also the python engine get authentificode signed,
    /// we do not rely on the execution context for verification of
    /// the authenticity of the license file and provide a fallback
    /// for that. 
    /// </summary>
    public static (RSAParameters, string) ReadPublicKey(string keyPath) {
      // An empty key with a null fingerprint is the signal that makes LoadLicFile fall back to
      // AuthenticodePublicKey.
      if(keyPath is null) {
        return (new RSAParameters(), null);
      }

      // A path that doesn't exist and has no ".key" extension is taken as a prefix, so
      // "C:\lic\zen" becomes "C:\lic\zen-public.key".
      if(!File.Exists(keyPath) && Path.GetExtension(keyPath) != ".key") {
        keyPath += "-public.key";
      }

      if(!File.Exists(keyPath)) {
        return (new RSAParameters(), null);
      }

      var pubkeyData = File.ReadAllBytes(keyPath);
      // The fingerprint is the hex SHA-1 of the whole key file as stored, not of the parsed
      // modulus and exponent.
      var sha1 = StringUtil.AsHex(SHA1.Create().ComputeHash(pubkeyData));

      // Expects DER SubjectPublicKeyInfo: an outer sequence, then an algorithm sequence that is
      // read but not checked, then a bit string that holds the RSA key sequence. Any other layout
      // throws from the AsnReader.
      var reader = new AsnReader(pubkeyData, AsnEncodingRules.DER);
      var seq = reader.ReadSequence();
      var seq2 = seq.ReadSequence();
      var bits = seq.ReadBitString(out var _);

      var reader2 = new AsnReader(bits, AsnEncodingRules.DER);
      var seq3 = reader2.ReadSequence();
      // Modulus comes first and exponent second, as in the RSAPublicKey layout.
      var modula = seq3.ReadInteger();
      var modulaSt = modula.ToString("x");
      var exponent = seq3.ReadInteger();

      return
        (
          new RSAParameters {
            Modulus = modula.ToUnsignedBigEndianByteArray(),
            Exponent = exponent.ToUnsignedBigEndianByteArray()
          },
          sha1
        );
    }

    /// <summary>
    /// The public key of the certificate the running assembly is signed with (Authenticode) and
    /// the hex SHA-1 of it; an assembly that is not signed has none, so this throws.
    /// </summary>
    public static (RSAParameters, string) AuthenticodePublicKey() {
      var cert = new X509Certificate2(
        X509Certificate.CreateFromSignedFile(typeof(LicenseUtil).Assembly.Location));
      var key = cert.GetRSAPublicKey().ExportParameters(false);
      var fingerprint = StringUtil.AsHex(SHA1.Create().ComputeHash(cert.PublicKey.EncodedKeyValue.RawData));
      return (key, fingerprint);
    }

    public static RSA ProvideRSA() {
      bool isWin = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
      RSA rsa = null;
      try {
        // Returns null if the platform RSA type can't be created.
        rsa = isWin
          ? (RSA)new RSACng()
          : (RSA)new RSAOpenSsl();
      } catch {

      }

      return rsa;
    }

    /// <summary>
    /// verifies and parses a Quadaria license 
    /// </summary>
    public static Dictionary<string, string> LoadLicFile(
      string licPath, string keyPath) {
      var invalid_keys = new string[] {
        "7cc880c5c5ff3204e4b785b619a7d29ffb42f481",
        "b5a2d52176d1a40e51ef326aefddc0b5f12657df"
      };

      // Code page 28591 (Latin-1) maps each byte 0-255 to one char and back, so signature bytes
      // survive the string round trip unchanged.
      var byte_enc = Encoding.GetEncoding(28591);
      // The lookbehind splits right after "</license>" and any newlines that follow it. Those
      // newlines stay in the signed XML part.
      var lic_split_regex = new Regex(@"(?<=</license>[\r\n]*)");

      var txt_lic = File.ReadAllText(licPath, byte_enc);

      // A file without "</license>" is taken as base64 of the whole license, XML plus signature.
      var all_lic =
        lic_split_regex.IsMatch(txt_lic)
        ? txt_lic
        : MiniUtil.ReinterpretAsString(
           Convert.FromBase64String(txt_lic), byte_enc);

      var (lic_xml_source, signature) =
          MiniUtil.ToTuple(
            lic_split_regex.Split(all_lic, 2).Select(
              s => byte_enc.GetBytes(s)));

      var xml_str = Encoding.UTF8.GetString(lic_xml_source);

      var (pub_key, fingerprint) = ReadPublicKey(keyPath);
      
      if(fingerprint is null)
        (pub_key, fingerprint) = AuthenticodePublicKey();

      bool valid_sig = false;
      // Both the signature check and the fingerprint check must pass before the XML is parsed.
      using(var rsa = ProvideRSA()) {
        rsa.ImportParameters(pub_key);
        valid_sig =
          rsa.VerifyData(
            lic_xml_source, signature, HashAlgorithmName.SHA1,
            RSASignaturePadding.Pss);
      }

      if(!valid_sig)
        throw new CryptographicException("invalid signature");

      if(!invalid_keys.Any(h => fingerprint == h))
        throw new CryptographicException("invalid key " + fingerprint);

      var xmlDoc = new XmlDocument();
      // Setting the resolver to null keeps external entities and DTDs from being fetched while
      // loading.
      xmlDoc.XmlResolver = null;

      xmlDoc.LoadXml(xml_str);

      // Keys are the root's child element names. ToDictionary throws if a name repeats. Elements
      // have a null Value, so their InnerText is used.
      var doc = xmlDoc.DocumentElement.ChildNodes.Cast<XmlNode>().
        ToDictionary(n => n.LocalName, n => n.Value ?? n.InnerText);

      // Without an explicit mechanism, a non-blank machine_id or a trial/free type means "static".
      // Otherwise the key stays absent. "floating" is stored as "floating_server".
      if(!doc.ContainsKey("license_mech")) {
        if (doc.TryGetValue("machine_id", out var machine_id) && !string.IsNullOrWhiteSpace(machine_id)) {
          doc["license_mech"]="static";
        } else if(doc.TryGetValue("type", out var lic_type) && lic_type.Contained("trial", "free")) {
          doc["license_mech"]="static";
        }
      } else if(doc["license_mech"] == "floating") {
        doc["license_mech"] += "_server";
      }
      return doc;
    }

    /// <summary>
    /// Ini config may be used to restrict the availbility of a
    /// license provider. Use the key license_disabled_providers
    /// and write the names of the desired license providers,
    /// seperated by whitespaces, e.g. for disabling client and
    /// server license providers write server client as value of the
    /// ini key
    /// </summary>
    public static Dictionary<string, bool> IgnoredLicProvider() {
      var ignored_definition =
         IniConfigData.IniConfig["license_disabled_providers"]?.Values;

      var ignored = new Dictionary<string, bool>();
      foreach(var p in new[] { "cloud", "server", "pro", "file" }) {
        // Every provider gets an entry, defaulting to false when the ini key is missing.
        ignored["ignore_" + p] = ignored_definition?.Contains(p) == true;
      }

      return ignored;
    }

  }
}
