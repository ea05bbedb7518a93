/*
 * Reads, replaces and tests the focus of the subject field in a mail compose window, exposed to
 * COM callers through a dual interface. Each public method takes a window handle passed as a long
 * and calls the private finder again, so nothing is kept between calls. The finder uses UI
 * Automation to walk three child levels by class name. It then looks for a child by one of three
 * label names, and falls back to a position among the control children.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Automation;

namespace AntidoteOutilsDotNet
{
    [Guid("CF0F242E-A519-4979-B3E3-8351FB740C3D")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IOutilsWLM
    {
        string DonneSujetCourriel(long handleFenetre);

        void RemplaceSujetCourriel(long handleFenetre, string laChaine);

        bool DonneSujetEstEnFocus(long handleFenetre);
    }

    [Guid("F62E9646-B800-4aee-B86D-CFDD7CA477F0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class OutilsWLM : IOutilsWLM
    {
        public void RemplaceSujetCourriel(long handleFenetre, string laChaine)
        {
            AutomationElement element = DonneElementSujetDeWLM(handleFenetre);

            // If the field is not found, nothing is written and no error is raised.
            if (element != null)
            {
                ValuePattern vp = element.GetCurrentPattern(ValuePattern.Pattern) as ValuePattern;

                vp.SetValue(laChaine);
            }
        }

        public string DonneSujetCourriel(long handleFenetre)
        {
            // Stays empty when the subject field is not found.
            string chaine = "";
            AutomationElement element = DonneElementSujetDeWLM(handleFenetre);

            if (element != null)
            {
                ValuePattern vp = element.GetCurrentPattern(ValuePattern.Pattern) as ValuePattern;
                
                chaine = vp.Current.Value;
            }

            return chaine;
        }

        public bool DonneSujetEstEnFocus(long handleFenetre)
        {
            AutomationElement element = DonneElementSujetDeWLM(handleFenetre);
            AutomationElement focus = AutomationElement.FocusedElement;

            // False when the field is not found; otherwise true only if the focused element equals
            // the found one.
            return element != null && element.Equals(focus);
        }

        private AutomationElement DonneElementSujetDeWLM(long handleFenetre)
        {
            AutomationElement val = null;
            IntPtr iPtr = new IntPtr(handleFenetre);
            AutomationElement parent = AutomationElement.FromHandle(iPtr);

            AutomationElement candid = parent.FindFirst(
               TreeScope.Children,
               new PropertyCondition(AutomationElement.ClassNameProperty, "Note Native Class"));

            if (candid != null)
            {
                AutomationElement candid2 = candid.FindFirst(
                   TreeScope.Children,
                   new PropertyCondition(AutomationElement.ClassNameProperty, "WLXDUI"));

                if (candid2 != null)
                {
                    AutomationElement candid3 = candid2.FindFirst(
                       TreeScope.Children,
                       new PropertyCondition(AutomationElement.ClassNameProperty, ""));

                    if (candid3 != null)
                    {
						// Label names are tried in turn and the first match wins.
						val = candid3.FindFirst(
							TreeScope.Children,
							new PropertyCondition(AutomationElement.NameProperty, "Subject:"));

						if (val == null)
						{
							val = candid3.FindFirst(
								TreeScope.Children,
								new PropertyCondition(AutomationElement.NameProperty, "Objet :"));
						}

						if (val == null)
						{
							val = candid3.FindFirst(
								TreeScope.Children,
								new PropertyCondition(AutomationElement.NameProperty, "Asunto:"));
						}

						if (val == null)
						{
							// When no label matches, the second-to-last control child is taken,
							// but only for exactly 5 or 9 children. With 5 children that is index
							// 3, and with 9 it is index 7; any other count leaves val null.
							AutomationElementCollection children = candid3.FindAll(
							  TreeScope.Children,
							  new PropertyCondition(AutomationElement.IsControlElementProperty, true));
							if (children.Count == 5)
							{
								val = children[children.Count - 2];
							}
							else if (children.Count == 9)
							{
								val = children[children.Count - 2];
							}
						}
					}
                }
            }

            // Null means some step of the walk found no match.
            return val;
        }
    }
}
