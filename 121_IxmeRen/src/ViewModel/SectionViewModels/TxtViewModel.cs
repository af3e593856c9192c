/*
 * Reads a plain-text playlist into simple tracks, one track per line, for a file-based section
 * that offers *.txt files.
 */
using IxmeRen.Enum;
using IxmeRen.Model;
using IxmeRen.ViewModel.MainVMN;
using System;
using System.Collections.Generic;
using System.IO;

namespace IxmeRen.ViewModel.SectionViewModels
{
    public class TxtViewModel : FileViewModel
    {
        public TxtViewModel( MainViewModelBase m ) : base( m )
        {
            Title = "Txt";
            SourceType = DataSource.Txt;
            LogoKey = LogoStyleKey.TxtLogo;
        }

        protected override string FilesMask => "(*.txt)|*.txt";

        public override List<IxmeRenSimpleTrack> LoadTracks( string path )
        {
            var tt = new List<IxmeRenSimpleTrack>();
            var lines = File.ReadAllLines( flag ? Title2 : path );
            foreach ( var line in lines )
            {
                // Each line is split on every hyphen with no trimming: "Song - Band" gives Title
                // "Song " and Artist " Band". Parts after the second are dropped, and lines
                // without a hyphen are skipped.
                var strings = line.Split( '-' );
                if ( strings.Length < 2 )
                    continue;

                var dtTrack = new IxmeRenSimpleTrack
                {
                    Title  = strings[0],
                    Artist = strings[1]
                };
                tt.Add( dtTrack );
            }

            return tt;
        }
    }
}
