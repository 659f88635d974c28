# std2.gnu: plots two two-column spectra on the same axes into a PNG.
# Stand-in for the script the program expects in its gnuplot folder (see binary/pgnuplot.exe).
# call 'std2.gnu' 'data 1' 'data 2' 'title' 'x1:x2' 'y1:y2' 'width, height' 'name 1' 'name 2' 'name.png'
set terminal png size @ARG6
set output ARG9
set title ARG3
set xrange [@ARG4]
set yrange [@ARG5]
plot ARG1 using 1:2 with lines title ARG7, ARG2 using 1:2 with lines title ARG8
set output
