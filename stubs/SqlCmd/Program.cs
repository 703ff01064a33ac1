// Stand-in for sqlcmd, for running WelbeTia where the SQL Server command line tools are missing.
// It splits the input file into batches at lines that hold only GO, sends each through
// System.Data.SqlClient and writes the server's messages, errors in sqlcmd's
// "Msg N, Level L, State S, Server X, Line Y" form, and any rows to the -o file (Unicode with -u)
// or else to standard output.
//
// Usage: SqlCmd.exe -S server[,port] [-d database] [-U login -P password] -i input [-o output] [-u]
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlCmdStandIn
{
    internal static class Program
    {
        const string Usage = "usage: SqlCmd.exe -S server[,port] [-d database] [-U login -P password] -i input [-o output] [-u]";

        static int Main(string[] args)
        {
            Dictionary<string, string> Options = new Dictionary<string, string>();
            for (int At = 0; At < args.Length; At++)
            {
                if (args[At] == "-?" || args[At] == "-u")
                    Options[args[At]] = "";
                else if (args[At].StartsWith("-") && At + 1 < args.Length)
                    Options[args[At]] = args[++At];
            }

            if (Options.ContainsKey("-?") || !Options.ContainsKey("-S") || !Options.ContainsKey("-i"))
            {
                Console.WriteLine(Usage);
                return Options.ContainsKey("-?") ? 0 : 1;
            }

            // SqlClient under Mono echoes server messages on the console; the output is kept apart.
            TextWriter Output = Options.ContainsKey("-o")
                ? new StreamWriter(Options["-o"], false, Options.ContainsKey("-u") ? Encoding.Unicode : Encoding.Default)
                : Console.Out;
            Console.SetOut(TextWriter.Null);

            string Login = Options.ContainsKey("-U") ? new SqlConnectionStringBuilder { UserID = Options["-U"], Password = Options.ContainsKey("-P") ? Options["-P"] : "" }.ConnectionString : "Integrated Security = SSPI";
            string Database = Options.ContainsKey("-d") ? "Database = " + Options["-d"] + "; " : "";
            int Result = 0;

            using (Output)
            using (SqlConnection Connection = new SqlConnection("Server = " + Options["-S"] + "; " + Database + Login + "; Application Name = SqlCmd;"))
            {
                Connection.FireInfoMessageEventOnUserErrors = true;
                Connection.InfoMessage += (sender, e) => { foreach (SqlError Error in e.Errors) Write(Output, Error); };
                try
                {
                    Connection.Open();
                }
                catch (SqlException ex)
                {
                    foreach (SqlError Error in ex.Errors) Write(Output, Error);
                    return 1;
                }

                foreach (string Batch in Regex.Split(File.ReadAllText(Options["-i"], Encoding.Default), @"^[ \t]*GO[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    if (Batch.Trim().Length == 0)
                        continue;
                    try
                    {
                        using (SqlCommand Command = new SqlCommand(Batch, Connection) { CommandTimeout = 0 })
                        using (SqlDataReader Reader = Command.ExecuteReader())
                        {
                            do
                            {
                                while (Reader.Read())
                                    for (int Column = 0; Column < Reader.FieldCount; Column++)
                                        Output.Write(Reader.GetValue(Column) + (Column + 1 < Reader.FieldCount ? " " : Environment.NewLine));
                            } while (Reader.NextResult());
                        }
                    }
                    catch (SqlException ex)
                    {
                        foreach (SqlError Error in ex.Errors) Write(Output, Error);
                        Result = 1;
                    }
                }
            }
            return Result;
        }

        static void Write(TextWriter Output, SqlError Error)
        {
            if (Error.Class > 10)
                Output.WriteLine("Msg " + Error.Number + ", Level " + Error.Class + ", State " + Error.State + ", Server " + Error.Server + ", Line " + Error.LineNumber);
            Output.WriteLine(Error.Message);
        }
    }
}
