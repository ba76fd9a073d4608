/*
 * Keeps a database connection in the static field dados, built from a string array of arguments.
 * Dados picks a DatabaseConnection constructor by array length. Three to five items are passed in
 * order, and any other count uses the parameterless one. ConectarBD must run before code reads
 * Global.dados.db.
 */
using System;
using Kcms.Database;
using Kcms.Serialization;
using Kcms.Dialog;
using Kcms.Log_Events;

namespace AtualizadorScript
{
    public class Global
    {
        public static Dados dados;

        /// <summary>
        /// Each call replaces the previous Dados instance.
        /// </summary>
        public static void ConectarBD(string[] args)
        {
            dados = new Dados(args);
        }


        public class Dados
        {
            public DatabaseConnection db
            {
                get;
                set;
            }

            public Dados(string[] Args)
            {
                try
                {
                    switch (Args.Length)
                    {
                        case 5:
                            db = new DatabaseConnection(Args[0], Args[1], Args[2], Args[3], Args[4]);
                            break;
                        case 4:
                            db = new DatabaseConnection(Args[0], Args[1], Args[2], Args[3]);
                            break;
                        case 3:
                            db = new DatabaseConnection(Args[0], Args[1], Args[2]);
                            break;
                        // Covers zero, one, two or more than five arguments.
                        default:
                            db = new DatabaseConnection();
                            break;
                    }
                }
                catch (Exception e)
                {
                    // The exception is not rethrown, so dados is still assigned while db stays
                    // null.
                    Msg.Warning("Erro ao conectar no Banco: " + e.Message);
                }
            }
        }
    }
}
