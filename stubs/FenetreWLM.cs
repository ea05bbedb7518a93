// Stand-in for a WLM compose window (WLM itself is not rebuilt): it builds the tree of elements that
// OutilsWLM walks (header fields, the subject second to last, then one element that is not a control),
// registers it under a handle of its own and puts focus in the subject field.
using System;
using System.Windows.Automation;

namespace WLM
{
    public class FenetreWLM
    {
        static long dernierHandle;
        public readonly long HandleFenetre = ++dernierHandle;
        readonly AutomationElement champSujet;

        public FenetreWLM(string etiquette, string sujet, int nombreChamps)
        {
            AutomationElement[] champs = new AutomationElement[nombreChamps + 1];
            for (int i = 0; i < nombreChamps; i++)
            {
                champs[i] = new AutomationElement("", i == nombreChamps - 2 ? etiquette : "", true);
            }
            champs[nombreChamps] = new AutomationElement("", "", false);
            champSujet = champs[nombreChamps - 2];
            new ValuePattern(champSujet).SetValue(sujet);
            AutomationElement.Enregistre(new IntPtr(HandleFenetre), new AutomationElement("ATH_Note", "", true,
                new AutomationElement("Note Native Class", "", true,
                    new AutomationElement("WLXDUI", "", true,
                        new AutomationElement("", "", true, champs)))));
            champSujet.SetFocus();
        }

        public string Sujet => new ValuePattern(champSujet).Current.Value;
    }
}
