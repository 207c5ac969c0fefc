/*
 * Looks up coordinates for postal codes 9000 to 9999 in one fixed country and region by calling an
 * address service once per code. Each XML reply is parsed, and every result is sent to the
 * replicator as one insert into the postal-code table. The constructor hands the loop to a
 * progress treatment that runs on this form. The run waits 150 ms between codes and stops early
 * when the service reports that its query limit is exceeded.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using LoadResources;
using ObnoTor;
using Parametre;
using PlugIns; 
using GestionBase;
using LienSGBDM;
using RepGestionBase;
using RepGestionBase.Replication;
using Clients;
using Filters;
using System.IO;
using DesignProgress;
using RepCommon;
using TemplateObjet;
using logger;

namespace GestionVteBis.GeoVentes.CreationVilles
{
  /// <summary>
  /// PROC093
  /// </summary>
  [ObnoTor.TemplateFormAttribute("proc093", "PROC", -1, 0, "2077,0", "250,60", "GESVTE")]
  internal class CreationVilles : ObnoTor.VForm
  {
    private MelnoBex.VLabel vLabel1;

    #region Constructeur
    public CreationVilles()
    {
      InitializeComponent();


      // The treatment shows this translated progress message while its handler runs the whole
      // geocoding loop.
      DesignProgress.Traitment traitment = new DesignProgress.Traitment(LoadResources.LoadPack.Translate("Calcul en cours"));

      traitment.TraitmentProc += new Traitment.TraitmentEventHandler(delegate(DesignProgress.Traitment Source, ProgressStats Stats)
      {
        latlngVilles();
      });

      // Exécution 
      traitment.BeginExecute(this);
    }

    #endregion

    private void latlngVilles()
    {
      string region = "be";
      string country = "belgium";
      string noPays = "327680";

      // Both bounds are inclusive, so 1000 codes are queried one after another.
      for (long i = 9000; i <= 9999; i++)
      {
        string cp = "";
        // Padding keeps codes four digits wide; every value from 9000 up already has four digits,
        // so the else branch is taken.
        if (i.ToString().Length < 4)
          cp = i.ToString().PadLeft(4, '0');
        else
          cp = i.ToString();
        RensarenLogs.logs.AddDebugMsg("Code postal à venir : " + cp);
        // The query filters by postal code and country, biases by region, and asks for names in
        // French.
        string url = norteRo.GeoLocalisation.GeoLocalisation.AdresseService + "?address=postal_code:" + cp + ";country:" + country + "&region=" + region + "&sensor=false&language=fr";

        System.Net.HttpWebRequest request = null;
        // NoCacheNoStore sends each request to the server and keeps no cached copy.
        System.Net.Cache.HttpRequestCachePolicy policy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);

        request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
        request.Method = "GET";
        request.CachePolicy = policy;

        // Nothing here catches an error from GetResponse, so a network or HTTP failure ends the
        // whole loop.
        System.Net.HttpWebResponse resp = (System.Net.HttpWebResponse)request.GetResponse();

        Stream stream = Stream.Null;
        StreamReader sr = StreamReader.Null;
        stream = resp.GetResponseStream();
        sr = new StreamReader(stream, Encoding.UTF8);
        string xml = sr.ReadToEnd();
        sr.Close();
        resp.Close();


        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        doc.LoadXml(xml);

        Instructions instructions = new Instructions();

        // Status
        System.Xml.XmlNodeList nodestatus = doc.GetElementsByTagName("status");
        // If several status elements exist, the last one wins; with none, status stays empty and
        // the code goes straight to the pause.
        string status = "";
        foreach (System.Xml.XmlNode node in nodestatus)
        {
          status = node.InnerText;
        }

        if (status == "OK")
        {
          System.Xml.XmlNodeList nodelist = doc.GetElementsByTagName("result");

          foreach (System.Xml.XmlNode node in nodelist)
          {
            bool partial = false;
            double lat = 0;
            double lng = 0;
            string ville = "";

            foreach (System.Xml.XmlNode childNode in node.ChildNodes)
            {
              // Only the first locality found sets the city; later address components are skipped
              // once ville is filled.
              if (childNode.Name == "address_component" && ville == "")
              {
                string leg = "";
                foreach (System.Xml.XmlNode c in childNode.ChildNodes)
                {
                  // Within a component, leg holds the last long_name seen, so a type entry reading
                  // "locality" takes the name that came before it.
                  if (c.Name == "long_name")
                  {
                    leg = c.InnerText;
                  }
                  else if (c.InnerText == "locality" && leg != "")
                  {
                    leg = leg.ToLower();
                    leg = leg.Replace('-',' ');
                    // Names over 26 characters get abbreviated and are then cut to 26, so a
                    // 30-character name with no abbreviation becomes its first 26 characters.
                    if (leg.Length > 26)
                    {
                      leg = leg.Replace("saint", "st");
                      leg = leg.Replace("sainte", "ste");
                      if (leg.Length > 26)
                      {
                        leg = leg.Substring(0, 26);
                      }
                    }
                    ville = leg;
                  }
                }
              }
              else if (childNode.Name == "geometry" && lat == 0 && lng == 0)
              {
                foreach (System.Xml.XmlNode c in childNode.ChildNodes)
                {
                  if (c.Name == "location")
                  {
                    try
                    {
                      // The first child is read as latitude and the second as longitude;
                      // InvariantCulture reads "50.85" the same way under any machine culture.
                      lat = Double.Parse(c.ChildNodes[0].InnerText, System.Globalization.CultureInfo.InvariantCulture);
                      lng = Double.Parse(c.ChildNodes[1].InnerText, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch (Exception e)
                    {
                      // After a parse error the result is still inserted, with zero coordinates.
                      MessageBox.Show(e.Message);
                    }
                  }
                }
              }
            }

            if (!partial)
            {
              // A result with no locality is stored with an empty city.
              Fields f = new Fields();
              f.Add(new Field("code_poste", cp));
              f.Add(new Field("ville", ville));
              f.Add(new Field("lat", lat));
              f.Add(new Field("lng", lng));
              f.Add(new Field("bureau", 0));
              f.Add(new Field("no_pays", noPays));
              InstructionInsert i1 = new InstructionInsert("code_postal", f);
              LienSGBDM.SGBDM.SendToReplicateur(new ProgressTraitment(), i1);
            }
          }
        }
        else if (status == "OVER_QUERY_LIMIT")
        {
          // The return skips every remaining postal code, not just this one.
          MessageBox.Show("Limite dépassée ! STOP");
          return;
        }
          // The pause also follows replies whose status is neither OK nor over the limit.
          Thread.Sleep(150);
      }
    }

    private void InitializeComponent()
    {
      this.vLabel1 = new MelnoBex.VLabel();
      this.SuspendLayout();
      // 
      // vLabel1
      // 
      this.vLabel1.AutoSize = true;
      this.vLabel1.BackColor = System.Drawing.Color.Transparent;
      this.vLabel1.Location = new System.Drawing.Point(13, 13);
      this.vLabel1.Name = "vLabel1";
      this.vLabel1.Size = new System.Drawing.Size(58, 13);
      this.vLabel1.TabIndex = 0;
      this.vLabel1.Text = "En cours...";
      this.vToolTip.SetToolTip(this.vLabel1, "");
      // 
      // CreationVilles
      // 
      this.ClientSize = new System.Drawing.Size(242, 95);
      this.Controls.Add(this.vLabel1);
      this.Name = "CreationVilles";
      this.Text = "Création des villes";
      this.vToolTip.SetToolTip(this, "");
      this.ResumeLayout(false);
      this.PerformLayout();
    }

  }
}
