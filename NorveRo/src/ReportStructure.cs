using System;
using System.Collections.Generic;

namespace NorveRo.ReportStructure
{
    /// <summary>
    /// The yearly prize report: club, shooter, prize row. Built by CalcPremie.calculatePrizeReport.
    /// </summary>
    public class PrizeReportData
    {
        public string arrNavn { get; set; }
        public List<Klubb> Klubber { get; set; }

        public PrizeReportData()
        {
            arrNavn = string.Empty;
            Klubber = new List<Klubb>();
        }
    }

    public class Klubb
    {
        public string Navn { get; set; }
        public string Kontonr { get; set; }
        public string Epost { get; set; }
        public List<Deltaker> Deltakere { get; set; }

        public Klubb()
        {
            Deltakere = new List<Deltaker>();
        }
    }

    public class Deltaker
    {
        public string Navn { get; set; }
        public List<Resultat> Resultater { get; set; }

        public Deltaker()
        {
            Resultater = new List<Resultat>();
        }
    }

    public class Resultat
    {
        public DateTime Dato { get; set; }
        public string NifId { get; set; }
        public string Sted { get; set; }
        public string Ovelse { get; set; }
        public int Premie { get; set; }
    }

    /// <summary>
    /// One club's prize report page, to be saved as PDF or mailed to epost.
    /// </summary>
    public class KlubbPrizeReport
    {
        public string navn { get; set; }
        public string epost { get; set; }
        public string arrNavn { get; set; }
        public string webPage { get; set; }
    }
}
