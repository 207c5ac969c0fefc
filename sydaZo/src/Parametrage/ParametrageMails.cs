/*
 * Holds per-type website mail settings (template body, subject, BCC list) in a dictionary keyed by
 * TypeMailSiteInternet, serialized to XML through the Encodage array. Getters fall back when a
 * value is empty: the template to an HTML resource embedded in the assembly, the subject to the
 * enum's description, and BCC to an empty string. Setters create an entry for the type when none
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace sydaZo.Parametrage
{
    public class ParametrageMails : TemplateObjet.SerializableXml<ParametrageMails>
    {
        private Dictionary<TypeMailSiteInternet, MailTemplate> _MailsTemplates = new Dictionary<TypeMailSiteInternet, MailTemplate>();

        /// <summary>
        /// The getter copies the entries into a new array; the setter replaces every entry, keeping
        /// the first one for each type when the array repeats a type.
        /// </summary>
        public ParametrageMails.MailTemplate[] Encodage
        {
            get
            {
                ParametrageMails.MailTemplate[] p = new ParametrageMails.MailTemplate[_MailsTemplates.Count];
                int x = 0;

                foreach(ParametrageMails.MailTemplate y in _MailsTemplates.Values)
                {
                    p[x++] = y;
                }

                return p;
            }
            set
            {
                _MailsTemplates.Clear();

                foreach(ParametrageMails.MailTemplate p in value)
                {
                    if (!_MailsTemplates.ContainsKey(p.Type))
                        _MailsTemplates.Add(p.Type, p);
                }
            }
        }

        /// <summary>
        /// Returns the stored template when non-empty; otherwise reads the resource named after the
        /// type, so Expedition gives sydaZo.Parametrage.DefaultMailTemplates.Expedition.html. The
        /// text is stored in the existing entry, keeping its subject and BCC, or in a new one, so
        /// later calls skip the resource read. Throws when no such resource exists.
        /// </summary>
        public string GetTemplate(TypeMailSiteInternet TypeMail)
        {
            lock(_MailsTemplates)
            {
                if (_MailsTemplates.ContainsKey(TypeMail) && _MailsTemplates[TypeMail].Template != "")
                    return _MailsTemplates[TypeMail].Template;

                System.IO.Stream TemplatesStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("sydaZo.Parametrage.DefaultMailTemplates." + TypeMail.ToString() + ".html");

                if (TemplatesStream == null)
                    throw new Exception(LoadResources.LoadPack.StringFormat("Le template de mail par défaut «{0}» est introuvable !", TypeMail.ToString()));

                // Decoded with Encoding.Default, whose code page depends on the machine and
                // runtime.
                System.IO.StreamReader ModelReader = new System.IO.StreamReader(TemplatesStream, Encoding.Default);

                ParametrageMails.MailTemplate template = new MailTemplate();

                if (_MailsTemplates.ContainsKey(TypeMail))
                    template = _MailsTemplates[TypeMail];

                template.Template = ModelReader.ReadToEnd();
                template.Type = TypeMail;

                if (!_MailsTemplates.ContainsKey(TypeMail))
                    _MailsTemplates.Add(template.Type, template);
                
                return template.Template;
            }
        }

        public string GetBCC(TypeMailSiteInternet TypeMail)
        {
            lock (_MailsTemplates)
            {
                if (_MailsTemplates.ContainsKey(TypeMail) && _MailsTemplates[TypeMail].BCC != "")
                    return _MailsTemplates[TypeMail].BCC;

                return "";
            }
        }

        public string GetSubject(TypeMailSiteInternet TypeMail)
        {
            lock(_MailsTemplates)
            {
                if (_MailsTemplates.ContainsKey(TypeMail) && _MailsTemplates[TypeMail].Sujet != "")
                    return _MailsTemplates[TypeMail].Sujet;

                // When no non-empty subject is stored, the description of the enum value is used.
                return TemplateObjet.EnumDescription.ReturnDescription(TypeMail);
            }
        }

        /// <summary>
        /// Overwrites only the template; an existing entry keeps its subject and BCC.
        /// </summary>
        public void SetTemplate(TypeMailSiteInternet TypeMail, string Template)
        {
            if (_MailsTemplates.ContainsKey(TypeMail))
            {
                _MailsTemplates[TypeMail].Template = Template;
            }
            else
            {
                ParametrageMails.MailTemplate template = new MailTemplate();

                template.Type = TypeMail;
                template.Template = Template;
                _MailsTemplates.Add(template.Type, template);
            }
        }

        public void SetSubject(TypeMailSiteInternet TypeMail, string Sujet)
        {
            if (_MailsTemplates.ContainsKey(TypeMail))
            {
                _MailsTemplates[TypeMail].Sujet = Sujet;
            }
            else
            {
                ParametrageMails.MailTemplate template = new MailTemplate();

                template.Type = TypeMail;
                template.Sujet = Sujet;
                _MailsTemplates.Add(template.Type, template);
            }
        }

        public void SetBCC(TypeMailSiteInternet TypeMail, string BCCList)
        {
            if (_MailsTemplates.ContainsKey(TypeMail))
            {
                _MailsTemplates[TypeMail].BCC = BCCList;
            }
            else
            {
                ParametrageMails.MailTemplate template = new MailTemplate();

                template.Type = TypeMail;
                template.BCC = BCCList;
                _MailsTemplates.Add(template.Type, template);
            }
        }

        /// <summary>
        /// One entry per mail type; an empty string makes the matching getter use its fallback.
        /// </summary>
        public class MailTemplate
        {
            public TypeMailSiteInternet Type = TypeMailSiteInternet.Expedition;
            public string BCC = "";
            public string Sujet = "";
            public string Template = "";
        }
    }
}
