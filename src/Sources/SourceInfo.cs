/*
 * Ties a file catalogue to the backup location it is read from, and to a password. The catalogue's
 * destination at construction is kept as the original location. Choosing an alternate through
 * Location or UseAlternateLocation writes that location straight into the catalogue's
 * DestinationContainer, so the catalogue itself changes. Label and Medium are read from the
 * catalogue's metadata.
 */
using WelmeVio.FileCatalogue;
using System.Windows.Forms;

namespace ZalreRa.Sources
{
    public class SourceInfo
    {
        FileCatalogue catalogue;
        string password;
        IBackupDestinationForFileCatalogues originalLocation;
        IBackupDestinationForFileCatalogues alternateLocation;
        bool useAlternateLocation;

        /// <summary>
        /// Reads the catalogue's destination at once, so a null catalogue throws
        /// NullReferenceException here.
        /// </summary>
        public SourceInfo(FileCatalogue catalogue)
        {
            this.catalogue = catalogue;
            this.originalLocation = catalogue.DestinationContainer.Destination;
        }

        public bool UseAlternateLocation
        {
            // This changes the shared catalogue, not only this object: anyone holding the
            // catalogue sees the new destination.
            set
            {
                if (value)
                {
                    this.catalogue.DestinationContainer.Destination = this.alternateLocation;
                }
                else
                {
                    this.catalogue.DestinationContainer.Destination = this.originalLocation;
                }

                this.useAlternateLocation = value;
            }
            get
            {
                return this.useAlternateLocation;
            }
        }

        public string Label
        {
            get
            {
                return catalogue.catalogueMetadata.Label;
            }
        }

        public FileCatalogue Catalogue
        {
            get
            {
                return this.catalogue;
            }
        }

        public IBackupDestinationForFileCatalogues Location
        {
            get
            {
                if (useAlternateLocation)
                    return this.alternateLocation;

                return this.originalLocation;
            }
            // Compared by reference. Assigning the original switches back and keeps the stored
            // alternate; any other value, null included, becomes the alternate and is written into
            // the catalogue.
            set
            {
                if (value == originalLocation)
                {
                    this.UseAlternateLocation = false;
                    return;
                }

                this.alternateLocation = value;
                this.UseAlternateLocation = true;
            }
        }

        public FileCatalogue.MediumType Medium
        {
            get
            {
                return this.catalogue.catalogueMetadata.Medium;
            }
        }

        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }
    }
}
