/*
 * Turns a material table file into FemMaterial objects. For each row, the type key in column 6
 * selects a class from materialTypes, an instance is created with that class's parameterless
 * constructor, and the row is handed to the instance's readBaseProperties. The first unknown type
 * or failing row aborts the whole read with an exception that names the file and the line.
 */
using Quadaria.Utilities;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;

namespace Quadaria.Materials
{
  /// <summary>
  /// Static material utilities.
  /// </summary>
  public static class FemMaterial_TableReader
  {
    #region members and properties 

    /// <summary>
    /// Keys must be upper case because the lookup upper-cases column 6, and each type needs a
    /// public parameterless constructor for Activator.CreateInstance. A type becomes readable from
    /// tables only once it is listed here.
    /// </summary>
    public static Dictionary<string, Type> materialTypes = new Dictionary<string, Type>() {
      {"ISO", typeof(FemMaterial_Isotrop) },
      {"ORTHO", typeof(FemMaterial_Orthotropic) },
      {"NONLIN1D", typeof(FemMaterial_NonLin1D) },
      {"EN1993-1-1", typeof(EC3_2014_Steel) },
      {"EN1992-1-1-CONCRETE", typeof(EC2_2015_Concrete) },
      {"EN1992-1-1-REINFSTEEL", typeof(EC2_2015_Reinforcement) },
      {"EN1995-1-1", typeof(EC5_2019_Timber) } };

    #endregion

    #region private functions

    /// <summary>
    /// Reads a list of FemMmaterials from file
    /// </summary>
    public static List<FemMaterial> readMaterialTable(string table_path)
    {
      CSVReader csv_reader = new CSVReader();
      csv_reader.read(table_path, -1, true, true);
      List<FemMaterial> femMaterials = new List<FemMaterial>();
      // Counts rows; lineNumber maps the count to a file line for the error messages.
      int i = 0;
      foreach (List<string> items in csv_reader.itemsTable)
      {
        int material_type_index = 6;
        string type_key = items[material_type_index].ToUpper();
        // create material
        FemMaterial femMaterial;
        Type type;
        if (materialTypes.TryGetValue(type_key, out type))
        {
          femMaterial = (FemMaterial)Activator.CreateInstance(type);
        }
        else
        {
          throw new Exception(
            "Material table at '" + table_path + "'\n" +
            "line number " + (csv_reader.lineNumber(i)).ToString() + "\n" +
            "Unknown material '" + type_key + ".");
        }

        // read the values
        try
        {
          femMaterial.readBaseProperties(items, csv_reader);
          femMaterials.Add(femMaterial);
        }
        catch (Exception exception)
        {
          throw new Exception(
            "Material table at '" + table_path + "'\n" +
            "line number " + (csv_reader.lineNumber(i)).ToString() + "\n" +
            exception.Message
            );
        }
        // Incremented only after a successful read, because any failure has already left the loop
        // by throwing.
        i++;
      }

      return femMaterials;
    }
    #endregion

    
  }
}
