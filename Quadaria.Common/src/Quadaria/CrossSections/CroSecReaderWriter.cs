/*
 * Writes a list of cross-sections to a binary stream and reads it back. write puts the item count
 * first. For each section it then writes the obsolete flag, a short type code from the private
 * enum, the name, family and country, and finally the section's own payload through its write
 * method. read consumes the same fields in the same order, picks the concrete class from the type
 * code and hands the reader to that object's read for the payload. Both methods and every section
 * class must therefore agree on the stream layout.
 */
using Quadaria.Materials;
using System;
using System.Collections.Generic;
using System.IO;

namespace Quadaria.CrossSections
{
  public static class CroSecReaderWriter
  {
    /// <summary>
    /// The numeric values are the stored type codes, counting from zero in declaration order
    /// (trapezoid 0 up to lprofile 12). Reordering or inserting members changes the codes in the
    /// stream, and read's switch matches the literal numbers, so old streams would be misread.
    /// </summary>
    private enum CroSecTypes
    {
      trapezoid,
      box,
      tprofile,
      spring,
      shell,
      iprofile,
      circle,
      hprofile,
      polygon,
      points,
      thinwalled,
      cprofile,
      lprofile
    }

    public static void write(List<CroSec> crosecs, BinaryWriter writer)
    {
      writer.Write(crosecs.Count);
      foreach (CroSec crosec in crosecs)
      {
        writer.Write(crosec.Obsolete);
        // Type patterns are tested top to bottom, so an object that matches more than one case
        // gets the code of the first matching case.
        switch (crosec)
        {
          case CroSec_Trapezoid _:
            writer.Write((short)CroSecTypes.trapezoid);
            break;
          case CroSec_Box _:
            writer.Write((short)CroSecTypes.box);
            break;
          case CroSec_T _:
            writer.Write((short)CroSecTypes.tprofile);
            break;
          case CroSec_Spring _:
            writer.Write((short)CroSecTypes.spring);
            break;
          case CroSec_Shell _:
            writer.Write((short)CroSecTypes.shell);
            break;
          case CroSec_H _:
            writer.Write((short)CroSecTypes.hprofile);
            break;
          case CroSec_C _:
            writer.Write((short)CroSecTypes.cprofile);
            break;
          case CroSec_L _:
            writer.Write((short)CroSecTypes.lprofile);
            break;
          case CroSec_I _:
            writer.Write((short)CroSecTypes.iprofile);
            break;
          case CroSec_Circle _:
            writer.Write((short)CroSecTypes.circle);
            break;
          case CroSec_Polygon _:
            writer.Write((short)CroSecTypes.polygon);
            break;
          case CroSec_Points _:
            writer.Write((short)CroSecTypes.points);
            break;
          case CroSec_ThinWalled _:
            writer.Write((short)CroSecTypes.thinwalled);
            break;
        }
        // Name, family and country are written in this order, and read takes them back in the same
        // order even though the constructors take family before name.
        writer.Write(crosec.name);
        writer.Write(crosec.family);
        writer.Write(crosec.country_);
        // The subtype's own payload follows the common header.
        crosec.write(writer);
      }
    }

    public static List<CroSec> read(BinaryReader reader)
    {
      // Both stay null, so every section is constructed without material or colour; anything more
      // has to come from the section's own read.
      FemMaterial fmat = null;
      System.Drawing.Color? color = null;
      int count = reader.ReadInt32();
      List<CroSec> crosec = new List<CroSec>(count);
      for (int index = 0; index < count; ++index)
      {
        bool obs = reader.ReadBoolean();
        // These numbers must match the CroSecTypes values used by write.
        short type = reader.ReadInt16();
        string name = reader.ReadString();
        string family = reader.ReadString();
        string country = reader.ReadString();
        CroSec croSec;
        switch (type)
        {
          // Example: a CroSec_H is written with code 7 (hprofile), so case 7 rebuilds it. The
          // cases are not in numeric order, but each code maps back to the class that wrote it.
          case 0:
            croSec = new CroSec_Trapezoid(family, name, country, color, fmat);
            break;
          case 1:
            croSec = new CroSec_Box(family, name, country, color, fmat);
            break;
          case 2:
            croSec = new CroSec_T(family, name, country, color, fmat);
            break;
          case 3:
            // The spring is built with its parameterless constructor, so the name, family and
            // country read above are not passed to it.
            croSec = new CroSec_Spring();
            break;
          case 4:
            // A shell starts with three empty lists; its contents are left to its read call below.
            croSec = new CroSec_Shell(family, name, country, color, new List<FemMaterial>(), new List<double>(), new List<double>());
            break;
          case 7:
            croSec = new CroSec_H(family, name, country, color, fmat);
            break;
          case 11:
            croSec = new CroSec_C(family, name, country, color, fmat);
            break;
          case 12:
            croSec = new CroSec_L(family, name, country, color, fmat);
            break;
          case 5:
            croSec = new CroSec_I(family, name, country, color, fmat);
            break;
          case 6:
            croSec = new CroSec_Circle(family, name, country, color, fmat);
            break;
          case 8:
            croSec = new CroSec_Polygon(family, name, country, color, fmat);
            break;
          case 9:
            croSec = new CroSec_Points(family, name, country, color, fmat);
            break;
          case 10:
            croSec = new CroSec_ThinWalled(family, name, country, color, fmat);
            break;
          default:
            // An unknown code stops the whole read, and the header strings for this item have
            // already been consumed from the stream.
            throw new Exception("CroSecReaderWriter: Unknown cross-section");
        }
        // The obsolete flag is set after construction, and the payload is then read from the
        // stream position that follows the header.
        croSec.Obsolete = obs;
        croSec.read(reader);
        croSec.AddElemId(string.Empty);
        crosec.Add(croSec);
      }
      return crosec;
    }
  }
}
