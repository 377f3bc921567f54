/*
 * Opens a new connection from the "Intranet" connection string for each call and disposes it when
 * the call ends, so calls share no connection or transaction. Listar reads the rows into new T
 * objects, and Ejecutar runs one statement and returns its row count.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using MySqlConnector;

namespace Caltavan.Comun.BL
{
    /// <summary>
    /// Acceso a la base de datos: los valores van como parametros @p0, @p1... en el orden dado, y
    /// cada columna leida llena la propiedad del mismo nombre.
    /// </summary>
    internal static class Datos
    {
        private static MySqlCommand CrearComando(MySqlConnection cn, string sql, object[] valores)
        {
            MySqlCommand cmd = new MySqlCommand(sql, cn);
            for (int i = 0; i < valores.Length; i++)
            {
                // The position in valores fixes the name. For example, ("x", 5) becomes @p0 = "x"
                // and @p1 = 5, so the SQL placeholders must follow the argument order.
                cmd.Parameters.AddWithValue("@p" + i, valores[i]);
            }
            return cmd;
        }

        private static MySqlConnection Abrir()
        {
            MySqlConnection cn = new MySqlConnection(ConfigurationManager.ConnectionStrings["Intranet"].ConnectionString);
            cn.Open();
            return cn;
        }

        public static List<T> Listar<T>(string sql, params object[] valores) where T : new()
        {
            List<T> lista = new List<T>();
            using (MySqlConnection cn = Abrir())
            using (MySqlDataReader dr = CrearComando(cn, sql, valores).ExecuteReader())
            {
                while (dr.Read())
                {
                    T obj = new T();
                    for (int i = 0; i < dr.FieldCount; i++)
                    {
                        // A NULL column is skipped, so the property keeps its default, such as
                        // null for a string or 0 for an int.
                        if (dr.IsDBNull(i)) continue;
                        // Every selected column needs a property of that exact name, which is why
                        // joins alias descriptions (AS Gerencia). Otherwise propiedad is null and
                        // the call throws.
                        var propiedad = typeof(T).GetProperty(dr.GetName(i));
                        // ChangeType converts the provider value to the property type. For
                        // example, an integer 1 read for Activo becomes bool true.
                        propiedad.SetValue(obj, Convert.ChangeType(dr.GetValue(i), propiedad.PropertyType));
                    }
                    lista.Add(obj);
                }
            }
            return lista;
        }

        public static int Ejecutar(string sql, params object[] valores)
        {
            using (MySqlConnection cn = Abrir())
            {
                // Returns the count the server reports, such as 0 when an UPDATE or DELETE matches
                // no row. Database errors propagate to the caller as exceptions.
                return CrearComando(cn, sql, valores).ExecuteNonQuery();
            }
        }
    }
}
