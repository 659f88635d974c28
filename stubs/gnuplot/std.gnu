# std.gnu: plots a two-column spectrum (wavelength, intensity) into a PNG.
# Stand-in for the script the program expects in its gnuplot folder (see binary/pgnuplot.exe).
# call 'std.gnu' 'data file' 'title' 'x1:x2' 'y1:y2' 'width, height' 'name.png'
set terminal png size @ARG5
set output ARG6
set title ARG2
set xrange [@ARG3]
set yrange [@ARG4]
plot ARG1 using 1:2 with lines notitle
set output
