// Example that does the COM caller's part on a WLM compose window stand-in.
// Arguments: label, number of header fields, subject, new subject.
using System;
using AntidoteOutilsDotNet;
using WLM;

class Programme
{
    static void Main(string[] args)
    {
        long handleFenetre = new FenetreWLM(args[0], args[2], int.Parse(args[1])).HandleFenetre;
        IOutilsWLM outils = new OutilsWLM();
        Console.WriteLine(outils.DonneSujetCourriel(handleFenetre));
        outils.RemplaceSujetCourriel(handleFenetre, args[3]);
        Console.WriteLine(outils.DonneSujetCourriel(handleFenetre));
        Console.WriteLine(outils.DonneSujetEstEnFocus(handleFenetre));
    }
}
