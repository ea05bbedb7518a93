// Stand-in for Windows UI Automation (UIAutomationClient, UIAutomationTypes), which is not to be had off
// Windows: a tree of elements held in memory, with only the members that OutilsWLM calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace System.Windows.Automation
{
    public enum TreeScope
    {
        Children = 2
    }

    public class AutomationProperty
    {
    }

    public class PropertyCondition
    {
        internal readonly AutomationProperty propriete;
        internal readonly object valeur;

        public PropertyCondition(AutomationProperty propriete, object valeur)
        {
            this.propriete = propriete;
            this.valeur = valeur;
        }
    }

    public class AutomationElement
    {
        public static readonly AutomationProperty ClassNameProperty = new AutomationProperty(),
            NameProperty = new AutomationProperty(), IsControlElementProperty = new AutomationProperty();
        static readonly Dictionary<IntPtr, AutomationElement> fenetres = new Dictionary<IntPtr, AutomationElement>();

        readonly string classe, nom;
        readonly bool controle;
        readonly AutomationElement[] enfants;
        internal string valeur;

        public AutomationElement(string classe, string nom, bool controle, params AutomationElement[] enfants)
        {
            this.classe = classe;
            this.nom = nom;
            this.controle = controle;
            this.enfants = enfants;
        }

        public static AutomationElement FocusedElement { get; private set; }

        public static void Enregistre(IntPtr handle, AutomationElement haut)
        {
            fenetres[handle] = haut;
        }

        public static AutomationElement FromHandle(IntPtr handle)
        {
            return fenetres[handle];
        }

        public void SetFocus()
        {
            FocusedElement = this;
        }

        public AutomationElement FindFirst(TreeScope portee, PropertyCondition condition)
        {
            // The scope is ignored and only direct children are searched, whereas UI Automation
            // honours the scope.
            return Array.Find(enfants, e => e.Repond(condition));
        }

        public AutomationElementCollection FindAll(TreeScope portee, PropertyCondition condition)
        {
            return new AutomationElementCollection(Array.FindAll(enfants, e => e.Repond(condition)));
        }

        public object GetCurrentPattern(object pattern)
        {
            // This always gives a ValuePattern, whereas UI Automation throws
            // InvalidOperationException for a pattern the element does not support.
            return new ValuePattern(this);
        }

        bool Repond(PropertyCondition condition)
        {
            object v = condition.propriete == NameProperty ? nom
                : condition.propriete == ClassNameProperty ? classe : (object)controle;
            return Equals(v, condition.valeur);
        }
    }

    public class AutomationElementCollection : ReadOnlyCollection<AutomationElement>
    {
        internal AutomationElementCollection(AutomationElement[] elements) : base(elements)
        {
        }
    }

    public class ValuePattern
    {
        public static readonly object Pattern = new object();
        readonly AutomationElement element;

        internal ValuePattern(AutomationElement element)
        {
            this.element = element;
        }

        public ValuePatternInformation Current => new ValuePatternInformation { Value = element.valeur };

        public void SetValue(string valeur)
        {
            element.valeur = valeur;
        }
    }

    public struct ValuePatternInformation
    {
        public string Value;
    }
}
